// Stand-in for NinjaTrader 8, the host program: only the members that src/ calls, so the
// scripts build outside NinjaTrader. Inside NinjaTrader the platform's own types are used.
using System;
using System.Collections.Generic;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
    /// <summary>
    /// The base of indicators; the platform fills the series and calls OnBarUpdate for each bar
    /// and tick.
    /// </summary>
    public abstract class Indicator : NinjaScriptBase
    {
        public bool IsOverlay { get; set; }
        public bool IsSuspendedWhileInactive { get; set; }
        public bool IsFirstTickOfBar { get; set; }
        public List<Tuple<Stroke, PlotStyle, string>> Plots { get; } = new List<Tuple<Stroke, PlotStyle, string>>();
        public Series<DateTime> Time { get; } = new Series<DateTime>();
        public Series<double> Volume { get; } = new Series<double>();
        public Series<double> High { get; } = new Series<double>();
        public Series<double> Low { get; } = new Series<double>();
        public Series<double> Close { get; } = new Series<double>();
        public Series<double> Value { get; } = new Series<double>();

        public void AddPlot(Stroke stroke, PlotStyle plotStyle, string name)
        {
            Plots.Add(Tuple.Create(stroke, plotStyle, name));
        }

        protected virtual void OnBarUpdate()
        {
        }
    }
}
