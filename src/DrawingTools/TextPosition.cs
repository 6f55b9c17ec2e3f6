/*
 * Lists the five spots, four corners and the center, where a drawing tool can place its text; the
 * attribute names, as a string, the converter used when values are shown.
 */
#region Using declarations
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;
using System.Windows;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using SharpDX;
using SharpDX.Direct2D1;
#endregion
namespace NinjaTrader.NinjaScript.DrawingTools
{
    [TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
    public enum TextPosition
    {
        BottomLeft,
        BottomRight,
        Center,
        TopLeft,
        TopRight
    }
}
