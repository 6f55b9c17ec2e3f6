/*
 * Draws a volume-weighted average price line that starts at a bar the user picks with one click
 * and runs to the last bar in view, with a round marker at that anchor. The tool starts in the
 * Building state. The first mouse down copies the click into its single anchor and switches to
 * Normal, and later drags in the Moving state shift the anchor unless the tool is locked. Each
 * render rebuilds the running sums from the anchor bar, draws the line segment by segment, and
 * records the lowest and highest average so the min/max pass can fit the price scale to them.
 * Direct2D brushes belong to the current render target and are rebuilt when it changes or when the
 * line colour is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;
using SharpDX;
using SharpDX.Direct2D1;
using NinjaTrader.Core;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using NinjaTrader.Data;
using Brush = System.Windows.Media.Brush;
using Point = System.Windows.Point;
namespace NinjaTrader.NinjaScript.DrawingTools
{
	/// <summary>
	/// Adds nothing to PriceLevel beyond a parameterless constructor.
	/// </summary>
	public class TrendLevel : PriceLevel
	{
		public TrendLevel() { }
	}
	public class VWAPAnchoredDrawingTool : DrawingTool
	{
		/// <summary>
		/// Running volume total, reset at the start of every OnRender.
		/// </summary>
		private double cumVolume;
		/// <summary>
		/// Running sum of typical price times volume, divided by cumVolume to give the average.
		/// </summary>
		private double cumTp;
		private SharpDX.Direct2D1.Brush dxBrush;
		private Brush lineBrush;
		private Brush areaBrush;
		private Brush outlineBrush;
		/// <summary>
		/// Extremes start at opposite ends so the first real average replaces them; OnRender
		/// refreshes them and OnCalculateMinMax reads them.
		/// </summary>
		private double minVWAP = double.MaxValue;
		private double maxVWAP = double.MinValue;
		#region Properties
		[Display(Order = 0, Name = "Anchor Date Time", GroupName = "Parameters")]
		public ChartAnchor StartAnchor { get; set; }
		[XmlIgnore]
		[Display(Name = "Line Color", GroupName = "Appearance", Order = 1)]
		public Brush LineBrush
		{
			get { return lineBrush; }
			// The Direct2D brush is dropped with the old colour; OnRender makes it again.
			set { lineBrush = value; dxBrush?.Dispose(); dxBrush = null; }
		}
		/// <summary>
		/// The brush itself is XmlIgnore, so this string form is what gets saved and restored.
		/// </summary>
		[Browsable(false)]
		public string LineBrushSerialize
		{
			get {return Gui.Serialize.BrushToString(LineBrush);}
			set {LineBrush = Gui.Serialize.StringToBrush(value);}
		}
		[Display(Name = "Line Width", GroupName = "Appearance", Order = 2), Range(1, int.MaxValue)]
		public int LineWidth { get; set; }
		/// <summary>
		/// Each DeviceBrush wrapper holds a WPF brush and yields a Direct2D brush (BrushDX) once it
		/// has a render target.
		/// </summary>
		[CLSCompliant(false)]
		protected DeviceBrush areaDeviceBrush = new DeviceBrush();
		[CLSCompliant(false)]
		protected DeviceBrush outlineDeviceBrush = new DeviceBrush();
		[Display(Name = "Anchor Color", GroupName = "Appearance", Order = 3)]
		[XmlIgnore]
		public Brush AreaBrush
		{
			get { return areaBrush; }
			set { areaBrush = value; areaDeviceBrush.Brush = value; }
		}
		[Browsable(false)]
		public string AreaBrushSerialize
		{
			get {return Gui.Serialize.BrushToString(AreaBrush);}
			set {AreaBrush = Gui.Serialize.StringToBrush(value);}
		}
		[Display(Name = "Anchor Outline Color", GroupName = "Appearance", Order = 4)]
		[XmlIgnore]
		public Brush OutlineBrush
		{
			get { return outlineBrush; }
			set { outlineBrush = value; outlineDeviceBrush.Brush = value; }
		}
		[Browsable(false)]
		public string OutlineBrushSerialize
		{
			get {return Gui.Serialize.BrushToString(OutlineBrush);}
			set {OutlineBrush = Gui.Serialize.StringToBrush(value);}
		}
		#endregion
		public VWAPAnchoredDrawingTool()
		{
			VendorLicense("GalveVan", "VWAPAnchored", "www.galvevan.example", "support@galvevan.example");
		}
		#region Accessors
		public override IEnumerable<ChartAnchor> Anchors
		{ get { return new[] { StartAnchor }; } }
		public override object Icon
		{ get { return Gui.Tools.Icons.DrawLineTool; } }
		#endregion
		#region Methods
		protected override void OnStateChange()
		{
			base.OnStateChange();
			if (State == State.SetDefaults)
			{
				Name = "VWAP Anchored";
				Description = @"VWAP which starts the calculation at a specified date and time";
				LineBrush = Brushes.Cyan;
				LineWidth = 2;
				IsLocked = false;
				AreaBrush = Brushes.Cyan;
				OutlineBrush = Brushes.DarkGray;
				
				// Time set to Globals.MinDate marks the anchor as not yet placed, and OnRender
				// draws nothing until a click gives it a real time.
				StartAnchor = new ChartAnchor { IsEditing = true, DrawingTool = this, IsBrowsable = true, DisplayName = "Anchor", Time = Globals.MinDate, Price = 0, IsYPropertyVisible = false };
				DrawingState = DrawingState.Building;
			}
			else if (State == State.Terminated)
			{
				// Goes through Dispose(bool), which releases the render-target brushes.
				Dispose();
			}
		}
		/// <summary>
		/// Resets the range to inverted extremes and then widens it; a hidden tool keeps the
		/// inverted range. The anchor price is included so the marker stays on the scale.
		/// </summary>
		public override void OnCalculateMinMax()
		{
			MinValue	= double.MaxValue;
			MaxValue	= double.MinValue;
			if (!IsVisible)
				return;
			MinValue = Math.Min(MinValue, minVWAP);
			MaxValue = Math.Max(MaxValue, maxVWAP);
			MinValue = Math.Min(MinValue, StartAnchor.Price);
			MaxValue = Math.Max(MaxValue, StartAnchor.Price);
		}
		public override void OnRender(ChartControl chartControl, ChartScale chartScale)
		{
			if (StartAnchor.IsEditing)
				return;
			if (StartAnchor == null || StartAnchor.Time == Globals.MinDate)
				return;
			if (chartControl.BarsArray == null || chartControl.BarsArray.Count == 0)
				return;
			ChartBars chartBars = chartControl.BarsArray[0];
			Bars bars = chartBars.Bars;
			if (chartBars == null || bars == null)
				return;
			DateTime anchorTime = StartAnchor.Time;
			int startIdx = chartBars.GetBarIdxByTime(chartControl, anchorTime);
			// A negative index means no bar matched the anchor time, so nothing is drawn.
			if (startIdx < 0)
				return;
			// The sums are cleared so every frame recomputes the average from the anchor bar
			// onward.
			cumVolume = 0;
			cumTp = 0;
			int endIdx = chartBars.ToIndex;
			float prevX = 0, prevY = 0;
			bool firstPoint = true;
			minVWAP = double.MaxValue;
			maxVWAP = double.MinValue;
			if (dxBrush == null)
				dxBrush = LineBrush.ToDxBrush(RenderTarget);
			for (int i = startIdx; i <= endIdx; i++)
			{
				double vol  = bars.GetVolume(i);
				double hi   = bars.GetHigh(i);
				double lo   = bars.GetLow(i);
				double cls  = bars.GetClose(i);
				// Example: high 10, low 8, close 9 gives tp 9; with volume 100, cumTp 900 /
				// cumVolume 100 = 9. A next bar with tp 12 and volume 200 gives 3300 / 300 = 11.
				double tp   = (hi + lo + cls) / 3.0;
				cumVolume  += vol;
				cumTp      += tp * vol;
				double vwap = cumTp / cumVolume;
				minVWAP = Math.Min(minVWAP, vwap);
				maxVWAP = Math.Max(maxVWAP, vwap);
				float x = (float)chartControl.GetXByBarIndex(chartBars, i);
				float y = (float)chartScale.GetYByValue(vwap);
				// The first bar only sets the start point; each later bar is joined to the one
				// before it.
				if (!firstPoint)
					RenderTarget.DrawLine(new Vector2(prevX, prevY), new Vector2(x, y), dxBrush, LineWidth);
				else
					firstPoint = false;
				prevX = x;
				prevY = y;
			}
			DrawAnchor(chartControl, chartScale);
			// Asks the panel to measure again so the scale can use the min and max found in this
			// pass.
			ChartPanel.InvalidateMeasure();
		}
		private void DrawAnchor(ChartControl chartControl, ChartScale chartScale)
		{
			if (StartAnchor.IsEditing)
				return;
			ChartPanel chartPanel = chartControl.ChartPanels[chartScale.PanelIndex];
			Point pt = StartAnchor.GetPoint(chartControl, chartPanel, chartScale);
			areaDeviceBrush.RenderTarget = RenderTarget;
			outlineDeviceBrush.RenderTarget = RenderTarget;
			RenderTarget.AntialiasMode = SharpDX.Direct2D1.AntialiasMode.PerPrimitive;
			// Marker radius of 7 units, used for both the fill and the outline.
			float radius = 7;
			// During hit testing the chart's selection brush replaces the set colours for both
			// fill and outline.
			SharpDX.Direct2D1.Brush tmpBrush = IsInHitTest ? chartControl.SelectionBrush : areaDeviceBrush.BrushDX;
			if (tmpBrush != null)
				RenderTarget.FillEllipse(new Ellipse(new Vector2((float)pt.X, (float)pt.Y), radius, radius), tmpBrush);
			tmpBrush = IsInHitTest ? chartControl.SelectionBrush : outlineDeviceBrush.BrushDX;
			if (tmpBrush != null)
				RenderTarget.DrawEllipse(new Ellipse(new Vector2((float)pt.X, (float)pt.Y), radius, radius), tmpBrush);
		}
		public override void OnRenderTargetChanged()
		{
			base.OnRenderTargetChanged();
			// Old brushes are released before new ones are made for the new target, so none stay
			// bound to the old one.
			DisposeRenderTargetResources();
			if (RenderTarget != null)
			{
				dxBrush = LineBrush.ToDxBrush(RenderTarget);
				areaDeviceBrush.RenderTarget = RenderTarget;
				outlineDeviceBrush.RenderTarget = RenderTarget;
			}
		}
		private void DisposeRenderTargetResources()
		{
			dxBrush?.Dispose();
			dxBrush = null;
			areaDeviceBrush.RenderTarget = null;
			outlineDeviceBrush.RenderTarget = null;
		}
		protected override void Dispose(bool disposing)
		{
			// Brushes are released only on an explicit dispose.
			if (disposing)
				DisposeRenderTargetResources();
			base.Dispose(disposing);
		}
		public override Cursor GetCursor(ChartControl chartControl, ChartPanel chartPanel, ChartScale chartScale, Point cursorPosition)
		{
			if (DrawingState == DrawingState.Building)
				return Cursors.Pen;
			if (DrawingState == DrawingState.Moving)
				return IsLocked ? Cursors.No : Cursors.SizeAll;
			Point pt = StartAnchor.GetPoint(chartControl, chartPanel, chartScale);
			// The cursor counts as over the tool only within 15 units of the anchor point; null
			// tells OnMouseDown the click missed.
			if (!((cursorPosition - pt).Length <= GetSelectionSensitivity(chartControl)))
				return null;
			return IsLocked ? Cursors.Arrow : Cursors.SizeAll;
		}
		public double GetSelectionSensitivity(ChartControl chartControl)
		{
			return 15;
		}
		public override void OnMouseDown(ChartControl chartControl, ChartPanel chartPanel, ChartScale chartScale, ChartAnchor dataPoint)
		{
			switch (DrawingState)
			{
				case DrawingState.Building:
					// The click's time and price go into the anchor, and clearing IsEditing lets
					// OnRender and DrawAnchor start drawing.
					dataPoint.CopyDataValues(StartAnchor);
					StartAnchor.IsEditing = false;
					DrawingState = DrawingState.Normal;
					IsSelected = false;
					ForceRefresh();
					break;
				case DrawingState.Normal:
					Point pt = dataPoint.GetPoint(chartControl, chartPanel, chartScale);
					// GetCursor serves as the hit test: a click 10 units from the anchor starts
					// Moving, while one 20 units away deselects the tool.
					if (GetCursor(chartControl, chartPanel, chartScale, pt) != null)
						DrawingState = DrawingState.Moving;
					else
						IsSelected = false;
					break;
			}
		}
		public override void OnMouseMove(ChartControl chartControl, ChartPanel chartPanel, ChartScale chartScale, ChartAnchor dataPoint)
		{
			// A locked tool can still enter Moving, but its anchor is not changed.
			if (DrawingState == DrawingState.Moving && !IsLocked)
			{
				dataPoint.CopyDataValues(StartAnchor);
				ForceRefresh();
			}
		}
		public override void OnMouseUp(ChartControl chartControl, ChartPanel chartPanel, ChartScale chartScale, ChartAnchor dataPoint)
		{
			if (DrawingState == DrawingState.Moving)
				DrawingState = DrawingState.Normal;
		}
		public override Point[] GetSelectionPoints(ChartControl chartControl, ChartScale chartScale)
		{
			// No selection handle is offered until the anchor has been placed.
			if (StartAnchor.IsEditing)
				return new Point[0];
			ChartPanel chartPanel = chartControl.ChartPanels[chartScale.PanelIndex];
			return new Point[] { StartAnchor.GetPoint(chartControl, chartPanel, chartScale) };
		}
		public override bool IsVisibleOnChart(ChartControl chartControl, ChartScale chartScale, DateTime firstTimeOnChart, DateTime lastTimeOnChart)
		{
			// Always true, so the line is drawn whatever time range is visible.
			return true;
		}
		#endregion
	}
}
