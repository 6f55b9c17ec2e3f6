/*
 * Computes a volume-weighted average of the typical price, (High+Low+Close)/3, over only the bars
 * stamped at or after a user-chosen anchor time. OnStateChange sets defaults and clears the
 * running sums once data loads. OnBarUpdate then adds each bar's volume and price×volume to those
 * sums and writes their ratio to the single plot. Ticks inside a bar are handled by backing out
 * the previous tick's contribution. An optional text label follows the latest value.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript.DrawingTools;

#endregion

namespace NinjaTrader.NinjaScript.Indicators.GalveVan
{
    public class VWAPAnchored : Indicator
    {
        /// <summary>
        /// Running sum of volume since the anchor; paired with cumTp, whose ratio to it is the
        /// plotted value.
        /// </summary>
        private double cumVolume;
        private double cumTp;
        /// <summary>
        /// Contribution of the current bar as of the previous tick, kept so it can be subtracted
        /// when the bar updates again.
        /// </summary>
        private double tempVolume;
        private double tempTp;

        /// <summary>
        /// The constructor
        /// </summary>
        public VWAPAnchored()
        {
            VendorLicense("GalveVan", "VWAPAnchored", "www.galvevan.com", "support@galvevan.com", null);
        }

        /// <summary>
        /// Sets the defaults and resets the running totals once the data is loaded.
        /// </summary>
        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Description = @"VWAP which starts the calculation at a specified date and time";
                Name = "VWAP Anchored";
                IsOverlay = true;
                IsSuspendedWhileInactive = true;

                // Default anchor is midnight of the local day on which defaults are set.
                AnchorDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                // Text Labels
                ShowTextLabels = false;
                lblTextColor = Brushes.LightGray;
                lblTextFont = new SimpleFont() { Family = new FontFamily("Arial"), Size = 10 };
                LblVWAPAnchored = "VWAP Anchored";

                // Plots
                AddPlot(new Stroke(Brushes.Cyan, 2), PlotStyle.Line, "VWAP Anchored");
            }
            else if (State == State.DataLoaded)
            {
                // Totals start from zero each time data loads, so a reload does not stack onto old
                // sums.
                cumVolume = 0;
                cumTp = 0;
            }
        }

        /// <summary>
        /// Called on each bar update event (incoming tick)
        /// </summary>
        protected override void OnBarUpdate()
        {
            if (Time[0] >= AnchorDateTime)
            {
                cumVolume += Volume[0];
                cumTp += (High[0] + Low[0] + Close[0]) / 3 * Volume[0];

                // A later tick of the same bar replaces its earlier contribution instead of adding
                // to it. Example: tick one has volume 100, typical price 10, giving sums 100 and
                // 1000. Tick two has volume 150, typical price 10.2: 100+150-100=150 and
                // 1000+1530-1000=1530, value 10.2.
                if (!IsFirstTickOfBar)
                {
                    cumVolume -= tempVolume;
                    cumTp -= tempTp;
                }
                
                tempVolume = Volume[0];
                tempTp = (High[0] + Low[0] + Close[0]) / 3 * Volume[0];

                Value[0] = cumTp / cumVolume;
            }

            if(ShowTextLabels == true)
            {
                // A fixed tag means each call updates one label at the newest bar's time and
                // value.
                Draw.Text(this, "LabelVWAPAnchored", false, "\t " + LblVWAPAnchored, Time[0], Value[0], 0, lblTextColor, lblTextFont, TextAlignment.Left, Brushes.Transparent, Brushes.Transparent, 0);
            }
        }

        #region Properties

        [NinjaScriptProperty]
        [PropertyEditor("NinjaTrader.Gui.Tools.ChartAnchorTimeEditor")]
        [Display(Name = "Anchor Date Time", Description = "Anchor Date Time", Order = 1, GroupName = "Parameters")]
        public DateTime AnchorDateTime { get; set; }

        [Display(Name = "Show Text Label", GroupName = "Parameters", Order = 80)]
        public bool ShowTextLabels { get; set; }

        [Display(Name = "Label Text", GroupName = "Parameters", Order = 90)]
        public string LblVWAPAnchored { get; set; }

        #region Text Labels

        /// <summary>
        /// Brushes are left out of XML. The hidden string property below carries the color through
        /// save and load.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Label Text Color", GroupName = "Parameters", Order = 81)]
        public Brush lblTextColor
        { get; set; }

        [Browsable(false)]
        public string lblTextColorSerialize
        {
            get { return Serialize.BrushToString(lblTextColor); }
            set { lblTextColor = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Label Text Font", Order = 82, GroupName = "Parameters")]
        public SimpleFont lblTextFont { get; set; }

        #endregion

        #endregion
    }
}
