// Stand-in for NinjaTrader 8, the host program: only the members that src/ calls, so the
// scripts build outside NinjaTrader. Inside NinjaTrader the platform's own types are used.
using System;
using System.Collections.Generic;
using System.Windows;
using NinjaTrader.Cbi;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript
{
    public enum State
    {
        SetDefaults,
        DataLoaded,
        Terminated
    }

    /// <summary>
    /// Marks a property as an input of the script.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NinjaScriptPropertyAttribute : Attribute
    {
    }

    /// <summary>
    /// What every script has; the platform sets State and calls OnStateChange after each change.
    /// </summary>
    public abstract class NinjaScriptBase
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public State State { get; set; }

        protected virtual void OnStateChange()
        {
        }

        /// <summary>
        /// Asks the vendor-licence server for the product; throws when it is refused, so that no
        /// script is created unlicensed.
        /// </summary>
        public void VendorLicense(string vendor, string product, string url, string email, string custom)
        {
            if (!VendorLicenseServer.IsLicensed(vendor, product))
                throw new UnauthorizedAccessException(vendor + " " + product + " is not licensed on this machine; see " + url + " or write to " + email + ".");
        }

        public void VendorLicense(string vendor, string product, string url, string email)
        {
            VendorLicense(vendor, product, url, email, null);
        }
    }

    public abstract class PerformanceMetricBase : NinjaScriptBase
    {
    }

    /// <summary>
    /// Values of one kind per bar, oldest first, read by bars ago: [0] is the current bar.
    /// </summary>
    public class Series<T>
    {
        public List<T> Values { get; } = new List<T>();

        public T this[int barsAgo]
        {
            get { return Values[Values.Count - 1 - barsAgo]; }
            set { Values[Values.Count - 1 - barsAgo] = value; }
        }
    }

    /// <summary>
    /// A point of a drawing tool: a time and a price.
    /// </summary>
    public class ChartAnchor
    {
        public DateTime Time { get; set; }
        public double Price { get; set; }
        public bool IsEditing { get; set; }
        public DrawingTool DrawingTool { get; set; }
        public bool IsBrowsable { get; set; }
        public string DisplayName { get; set; }
        public bool IsYPropertyVisible { get; set; }

        /// <summary>
        /// Where the anchor lies on the chart: the x of its bar and the y of its price.
        /// </summary>
        public Point GetPoint(ChartControl chartControl, ChartPanel chartPanel, ChartScale chartScale)
        {
            ChartBars chartBars = chartControl.BarsArray[0];
            return new Point(chartControl.GetXByBarIndex(chartBars, chartBars.GetBarIdxByTime(chartControl, Time)), chartScale.GetYByValue(Price));
        }

        public void CopyDataValues(ChartAnchor other)
        {
            other.Time = Time;
            other.Price = Price;
        }
    }
}
