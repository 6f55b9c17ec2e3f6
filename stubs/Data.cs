// Stand-in for NinjaTrader 8, the host program: only the members that src/ calls, so the
// scripts build outside NinjaTrader. Inside NinjaTrader the platform's own types are used.
using System;
using System.Collections.Generic;

namespace NinjaTrader.Data
{
    /// <summary>
    /// The bars of one series, oldest first; the platform fills them.
    /// </summary>
    public class Bars
    {
        public List<DateTime> Times { get; } = new List<DateTime>();
        public List<double> Highs { get; } = new List<double>();
        public List<double> Lows { get; } = new List<double>();
        public List<double> Closes { get; } = new List<double>();
        public List<long> Volumes { get; } = new List<long>();

        public double GetHigh(int index)
        {
            return Highs[index];
        }

        public double GetLow(int index)
        {
            return Lows[index];
        }

        public double GetClose(int index)
        {
            return Closes[index];
        }

        public long GetVolume(int index)
        {
            return Volumes[index];
        }
    }
}
