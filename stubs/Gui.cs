// Stand-in for NinjaTrader 8, the host program: only the members that src/ calls, so the
// scripts build outside NinjaTrader. Inside NinjaTrader the platform's own types are used.
using System;
using System.Windows.Media;
using SharpDX.Direct2D1;
using SharpDX.Mathematics.Interop;
using Brush = System.Windows.Media.Brush;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;

namespace NinjaTrader.Gui
{
    /// <summary>
    /// Turns WPF brushes into text and back, so that they can be saved with a script.
    /// </summary>
    public static class Serialize
    {
        public static string BrushToString(Brush brush)
        {
            return new BrushConverter().ConvertToInvariantString(brush);
        }

        public static Brush StringToBrush(string text)
        {
            return (Brush)new BrushConverter().ConvertFromInvariantString(text);
        }
    }

    public class SimpleFont
    {
        public FontFamily Family { get; set; }
        public double Size { get; set; }
    }

    public class Stroke
    {
        public Stroke(Brush brush, float width)
        {
            Brush = brush;
            Width = width;
        }

        public Brush Brush { get; set; }
        public float Width { get; set; }
    }

    public enum PlotStyle
    {
        Line
    }

    /// <summary>
    /// Names the editor that the property grid shows for a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyEditorAttribute : Attribute
    {
        public PropertyEditorAttribute(string editorTypeName)
        {
        }
    }

    /// <summary>
    /// A WPF brush with the Direct2D brush made from it for one render target.
    /// </summary>
    public class DeviceBrush
    {
        private Brush brush;
        private RenderTarget renderTarget;
        private SharpDX.Direct2D1.Brush brushDX;

        public Brush Brush
        {
            get { return brush; }
            set { if (value != brush) { brush = value; DisposeBrushDX(); } }
        }

        public RenderTarget RenderTarget
        {
            get { return renderTarget; }
            set { if (value != renderTarget) { renderTarget = value; DisposeBrushDX(); } }
        }

        /// <summary>
        /// The Direct2D brush for Brush on RenderTarget, made when first asked for; null while
        /// either is missing.
        /// </summary>
        public SharpDX.Direct2D1.Brush BrushDX
        {
            get
            {
                if (brushDX == null && brush != null && renderTarget != null)
                    brushDX = brush.ToDxBrush(renderTarget);
                return brushDX;
            }
        }

        private void DisposeBrushDX()
        {
            brushDX?.Dispose();
            brushDX = null;
        }
    }

    public static class BrushExtensions
    {
        /// <summary>
        /// A Direct2D solid brush of the WPF solid brush's colour and opacity.
        /// </summary>
        public static SharpDX.Direct2D1.Brush ToDxBrush(this Brush brush, RenderTarget renderTarget)
        {
            Color color = ((SolidColorBrush)brush).Color;
            return new SharpDX.Direct2D1.SolidColorBrush(renderTarget,
                new RawColor4(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f)) { Opacity = (float)brush.Opacity };
        }
    }
}

namespace NinjaTrader.Gui.Tools
{
    public static class Icons
    {
        /// <summary>
        /// A blank placeholder: the stand-in carries no art.
        /// </summary>
        public static readonly object DrawLineTool = string.Empty;
    }
}
