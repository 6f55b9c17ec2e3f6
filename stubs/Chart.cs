// Stand-in for NinjaTrader 8, the host program: only the members that src/ calls, so the
// scripts build outside NinjaTrader. Inside NinjaTrader the platform's own types are used.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using NinjaTrader.Data;

namespace NinjaTrader.Gui.Chart
{
    public class ChartControl
    {
        public List<ChartBars> BarsArray { get; } = new List<ChartBars>();
        public List<ChartPanel> ChartPanels { get; } = new List<ChartPanel>();
        public SharpDX.Direct2D1.Brush SelectionBrush { get; set; }

        /// <summary>
        /// The distance in pixels from one bar to the next.
        /// </summary>
        public double BarDistance { get; set; }

        public double GetXByBarIndex(ChartBars chartBars, int barIndex)
        {
            return barIndex * BarDistance;
        }
    }

    public class ChartBars
    {
        public Bars Bars { get; set; }

        /// <summary>
        /// The index of the last bar shown.
        /// </summary>
        public int ToIndex { get; set; }

        /// <summary>
        /// The index of the first bar at or after the time; -1 where there is none.
        /// </summary>
        public int GetBarIdxByTime(ChartControl chartControl, DateTime time)
        {
            return Bars.Times.FindIndex(barTime => barTime >= time);
        }
    }

    /// <summary>
    /// The price scale of one panel, linear from MinValue at the bottom to MaxValue at the top.
    /// </summary>
    public class ChartScale
    {
        public int PanelIndex { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public double Height { get; set; }

        public double GetYByValue(double value)
        {
            return Height * (MaxValue - value) / (MaxValue - MinValue);
        }
    }

    public class ChartPanel : Panel
    {
    }
}
