// Stand-in for NinjaTrader 8, the host program: only the members that src/ calls, so the
// scripts build outside NinjaTrader. Inside NinjaTrader the platform's own types are used.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using SharpDX.Direct2D1;
using Brush = System.Windows.Media.Brush;

namespace NinjaTrader.NinjaScript.DrawingTools
{
    public enum DrawingState
    {
        Building,
        Normal,
        Moving
    }

    /// <summary>
    /// The base of drawing tools; the platform sets what it supplies (render target, panel,
    /// hit test) and calls the tool's handlers.
    /// </summary>
    public abstract class DrawingTool : NinjaScriptBase, IDisposable
    {
        public abstract IEnumerable<ChartAnchor> Anchors { get; }
        public virtual object Icon { get { return null; } }
        public bool IsLocked { get; set; }
        public bool IsSelected { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool IsInHitTest { get; set; }
        public DrawingState DrawingState { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public RenderTarget RenderTarget { get; set; }
        public ChartPanel ChartPanel { get; set; }

        public abstract void OnCalculateMinMax();
        public abstract void OnRender(ChartControl chartControl, ChartScale chartScale);
        public abstract Cursor GetCursor(ChartControl chartControl, ChartPanel chartPanel, ChartScale chartScale, Point cursorPosition);
        public abstract void OnMouseDown(ChartControl chartControl, ChartPanel chartPanel, ChartScale chartScale, ChartAnchor dataPoint);
        public abstract void OnMouseMove(ChartControl chartControl, ChartPanel chartPanel, ChartScale chartScale, ChartAnchor dataPoint);
        public abstract void OnMouseUp(ChartControl chartControl, ChartPanel chartPanel, ChartScale chartScale, ChartAnchor dataPoint);
        public abstract Point[] GetSelectionPoints(ChartControl chartControl, ChartScale chartScale);
        public abstract bool IsVisibleOnChart(ChartControl chartControl, ChartScale chartScale, DateTime firstTimeOnChart, DateTime lastTimeOnChart);

        public virtual void OnRenderTargetChanged()
        {
        }

        /// <summary>
        /// Asks the chart to draw again; the stand-in has no chart to ask.
        /// </summary>
        public void ForceRefresh()
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class PriceLevel
    {
    }

    public static class Draw
    {
        /// <summary>
        /// Draws a text on the owner's chart; the stand-in has no chart to draw on.
        /// </summary>
        public static void Text(NinjaScriptBase owner, string tag, bool isAutoScale, string text, DateTime time, double y, int yPixelOffset,
            Brush textBrush, SimpleFont font, TextAlignment alignment, Brush outlineBrush, Brush areaBrush, int areaOpacity)
        {
        }
    }
}
