/*
 * Draws a horizontal bar meter. A dim gradient fills the whole bar, and a lighter, less saturated
 * copy of the same gradient covers the span between an origin and the current value, with an
 * optional tick scale underneath. Value, Min, Max and Origin are each turned into a 0–1 fraction
 * of the Min–Max range and cached, so painting only multiplies those fractions by the client
 * width. Both brushes are built from the gradient table over the client rectangle, and are rebuilt
 * on construction, on resize and when a new table is assigned. Changing Min or Max recomputes the
 * cached fractions from the stored raw values.
 */
namespace CALLEMEX.Common.UI.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class BasicMeter : UserControl, ISensorWidget
    {
        private IContainer components;
        /// <summary>
        /// Maps a position along the bar, as a fraction from 0 at the left to 1 at the right, to
        /// the colour at that stop; CreateBrushes turns it into both brushes.
        /// </summary>
        private Dictionary<float, Color> m_gradient;
        private LinearGradientBrush m_lgbDim;
        /// <summary>
        /// Uses the same stops as m_lgbDim with each colour lightened and desaturated, and is
        /// painted only over the origin-to-value span.
        /// </summary>
        private LinearGradientBrush m_lgbLit;
        private float m_max = 100f;
        private int m_tickNum = 5;
        private float m_value;
        private float m_min;
        /// <summary>
        /// Holds Value as a clamped 0–1 fraction of the Min–Max range, kept in step by the Value,
        /// Min and Max setters.
        /// </summary>
        private float m_normalizedValue;
        private bool m_showScale = true;
        private float m_normalizedOrigin;
        /// <summary>
        /// Holds the raw origin as last set; m_normalizedOrigin is the clamped fraction that
        /// painting uses.
        /// </summary>
        private float m_origin;

        public BasicMeter()
        {
            // InitializeComponent sets the size before any gradient exists, which is why OnResize
            // checks for a null table; the brushes are created only after ResetGradient fills it.
            this.InitializeComponent();
            // User painting with double buffering keeps the two overlapping fills from flickering.
            base.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.ResetGradient();
            this.CreateBrushes();
        }

        /// <summary>
        /// Rebuilds both brushes over the current client rectangle at angle 0, so colour changes
        /// only from left to right and a stop at fraction f lands at f times the width. The old
        /// brushes are disposed first because this runs on every resize and gradient change.
        /// </summary>
        private void CreateBrushes()
        {
            int i;
            int luminosityBoost = 50;
            if (this.m_lgbDim != null)
            {
                this.m_lgbDim.Dispose();
            }
            if (this.m_lgbLit != null)
            {
                this.m_lgbLit.Dispose();
            }
            // Dictionary keys are not kept in order, so they are copied and sorted into the
            // ascending positions a ColorBlend needs. Both blends share these positions, so the
            // lit and dim colours line up stop for stop.
            float[] positions = new float[this.m_gradient.Count];
            this.m_gradient.Keys.CopyTo(positions, 0);
            Array.Sort<float>(positions);
            this.m_lgbDim = new LinearGradientBrush(this.ClientRectangle, Color.Black, Color.Black, 0f, false);
            ColorBlend dimBlend = new ColorBlend(this.m_gradient.Count);
            this.m_lgbLit = new LinearGradientBrush(this.ClientRectangle, Color.Black, Color.Black, 0f, false);
            ColorBlend litBlend = new ColorBlend(this.m_gradient.Count);
            for (i = 0; i < this.m_gradient.Count; i++)
            {
                float key = positions[i];
                litBlend.Positions[i] = dimBlend.Positions[i] = key;
                dimBlend.Colors[i] = this.m_gradient[key];
                // Lightens each stop by raising luminosity by 50, capped at 240, and lowering
                // saturation by 10, floored at 0.
                Util.HSLColor color = new Util.HSLColor(dimBlend.Colors[i]);
                color.Luminosity = Math.Min(240.0, color.Luminosity + luminosityBoost);
                color.Saturation = Math.Max(0.0, color.Saturation - 10.0);
                litBlend.Colors[i] = (Color) color;
            }
            this.m_lgbDim.InterpolationColors = dimBlend;
            this.m_lgbLit.InterpolationColors = litBlend;
        }

        /// <summary>
        /// Maps a raw value to its fraction of the Min–Max range, clamped to 0..1. With Min 0 and
        /// Max 100, 25 gives 0.25, and 150 gives 1.5, which is clamped to 1. The Min and Max
        /// setters keep Max above Min, so the divisor is never zero.
        /// </summary>
        private float Normalize(float value)
        {
            float normalized = (value - this.m_min) / (this.m_max - this.m_min);
            normalized = Math.Max(0f, normalized);
            return Math.Min(1f, normalized);
        }

        /// <summary>
        /// Paints the scale first, then the dim bar across the full width above it, then the lit
        /// span on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int bottom;
            base.OnPaint(e);
            bottom = this.ClientRectangle.Bottom;
            if (this.m_showScale)
            {
                // Reserves a strip for the scale: ticks run from bottom+1 to bottom+5, and labels
                // start at bottom+6 and take the font height.
                bottom -= this.Font.Height + 7;
            }
            float originX = this.m_normalizedOrigin * this.ClientRectangle.Right;
            float valueX = this.m_normalizedValue * this.ClientRectangle.Right;

            float left = 0f;
            float right = 0f;
            // The lit span starts at whichever of origin and value lies further left, so a value
            // below the origin lights leftward. With width 221, an origin fraction of 0.5 and a
            // value fraction of 0.25 give a span from 55.25 to 110.5.
            if (originX < valueX)
            {
                left = originX;
                right = valueX;
            }
            else
            {
                left = valueX;
                right = originX;
            }
            DrawScale(e.Graphics, bottom);

            RectangleF clientRectangle =
                this.ClientRectangle;
            clientRectangle.Height = bottom;
            RectangleF rect =
                RectangleF.FromLTRB(left, 0, right, bottom);

            this.m_lgbDim.ResetTransform();

            // The lit brush spans the whole client rectangle, so the overlaid span shows the lit
            // colours of its own positions rather than the full gradient squeezed into it.
            e.Graphics.FillRectangle(this.m_lgbDim, clientRectangle);
            e.Graphics.FillRectangle(this.m_lgbLit, rect);
        }

        /// <summary>
        /// Draws TickNum evenly spaced ticks from x 0 to the last pixel column, each labelled with
        /// its value, plus one extra tick at the origin. With Min 0, Max 100, five ticks and width
        /// 221, ticks fall every 55 px and are labelled 0, 25, 50, 75 and 100.
        /// </summary>
        private void DrawScale(Graphics graphics, int meterBottom)
        {
            float range = this.m_max - this.m_min;
            float tickSpacing = ((float) (this.ClientRectangle.Right - 1)) / ((float) (this.m_tickNum - 1));
            float labelStep = range / ((float) (this.m_tickNum - 1));
            float labelValue = this.m_min;
            float tickX = 0f;
            for (int i = 0; i < this.m_tickNum; i++)
            {
                float labelX = tickX;
                string label = CALLEMEX.Common.Util.NumericText.MinimizeText(labelValue);
                // The first label is shifted 2 px left of its tick, the last ends 4 px past its
                // tick, and the others are centred on theirs.
                if (i > 0)
                {
                    SizeF labelSize = graphics.MeasureString(label, this.Font);
                    if (i == (this.m_tickNum - 1))
                    {
                        labelX -= labelSize.Width - 4f;
                    }
                    else
                    {
                        labelX -= labelSize.Width / 2f;
                    }
                }
                else
                {
                    labelX -= 2f;
                }
                graphics.DrawLine(Pens.Black, tickX, meterBottom + 1, tickX, meterBottom + 5);
                graphics.DrawString(label, this.Font, Brushes.Black, new PointF(labelX, meterBottom + 6));
                labelValue += labelStep;
                tickX += tickSpacing;
            }
            // Marks the origin with its own tick, which may fall between the regular ones.
            float originX = this.m_normalizedOrigin * this.ClientRectangle.Right;
            graphics.DrawLine(Pens.Black, originX, meterBottom + 1, originX, meterBottom + 5);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            
            // BasicMeter
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BasicMeter";
            this.Size = new System.Drawing.Size(221, 31);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Default stops are green at the left end, olive in the middle and dark red at the right
        /// end.
        /// </summary>
        private void ResetGradient()
        {
            this.m_gradient = new Dictionary<float, Color>();
            this.m_gradient.Add(0f, Color.DarkGreen);
            this.m_gradient.Add(0.5f, Color.Olive);
            this.m_gradient.Add(1f, Color.DarkRed);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Write-only. Replacing the table rebuilds both brushes and repaints, and the keys are
        /// used as blend positions along the width, as the defaults are.
        /// </summary>
        public Dictionary<float, Color> Gradient
        {
            set
            {
                this.m_gradient = value;
                this.CreateBrushes();
                this.Invalidate();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Skipped while the table is still null during InitializeComponent and while the
            // client area is empty, since a gradient brush cannot be built over a zero-size
            // rectangle.
            if (this.m_gradient != null && this.ClientRectangle.Width > 0 && this.ClientRectangle.Height > 0)
            {
                this.CreateBrushes();
            }
            base.OnResize(e);
        }

        public float Value
        {
            get
            {
                return this.m_value;
            }
            // Stores both the raw value and its clamped fraction, so a value outside Min–Max is
            // drawn pinned at the end while Value still returns what was set.
            set
            {
                this.m_value = value;
                this.m_normalizedValue = this.Normalize(value);
                this.Invalidate();
            }
        }

        public bool ShowScale
        {
            get
            {
                return this.m_showScale;
            }
            set
            {
                this.m_showScale = value;
                this.Invalidate();
            }
        }

        public float Min
        {
            get
            {
                return this.m_min;
            }
            set
            {
                // Min must stay below the current Max, so moving the range past itself needs the
                // setters in order: to go from 0..100 to 200..300, set Max first, then Min.
                if (value >= this.m_max)
                {
                    throw new ArgumentOutOfRangeException("Cannot be greater than or equal to Max");
                }
                if (value != this.m_min)
                {
                    this.m_min = value;
                    // Both fractions are recomputed from the stored raw values, so origin and
                    // value keep their data positions on the new range.
                    this.m_normalizedOrigin = this.Normalize(this.m_origin);
                    this.m_normalizedValue = this.Normalize(this.m_value);
                    this.Invalidate();
                }
            }
        }

        public float Max
        {
            get
            {
                return this.m_max;
            }
            set
            {
                // Max must stay above the current Min, mirroring the check in Min.
                if (value <= this.m_min)
                {
                    throw new ArgumentOutOfRangeException("Cannot be less than or equal to Min");
                }
                if (value != this.m_max)
                {
                    this.m_max = value;
                    this.m_normalizedOrigin = this.Normalize(this.m_origin);
                    this.m_normalizedValue = this.Normalize(this.m_value);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// DrawScale divides by TickNum minus one, so at least two ticks are expected.
        /// </summary>
        public int TickNum
        {
            get
            {
                return this.m_tickNum;
            }
            set
            {
                this.m_tickNum = value;
                this.Invalidate();
            }
        }

        public float Origin
        {
            // Built from the clamped fraction rather than from m_origin. After a range change
            // leaves the origin outside the range, this returns the nearer end: an origin of 20
            // reads back as 50 once Min is raised to 50.
            get
            {
                return (this.m_min + (this.m_normalizedOrigin * (this.m_max - this.m_min)));
            }
            set
            {
                // Min and Max themselves are accepted; anything outside them throws before any
                // state changes.
                if ((value < this.m_min) || (value > this.m_max))
                {
                    throw new ArgumentOutOfRangeException("Value must be between Min and Max");
                }
                float normalized = this.Normalize(value);
                this.m_origin = value;
                this.m_normalizedOrigin = normalized;
                this.Invalidate();
            }
        }
    }
}
