/*
 * Three owner-drawn WinForms controls: a rounded progress bar, a round check box and an on/off
 * slide switch. Each constructor turns on user painting with double buffering and redraw on
 * resize. Each OnPaint clears to the parent's back colour, so a control needs a Parent before it
 * paints, and builds rounded shapes with Drawing.RoundRect. Property setters and mouse clicks only
 * change fields and call Invalidate, so the picture updates on the next paint. The check box and
 * switch flip state on any mouse-button press and raise CheckedChanged before repainting.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using pc_trainer;

namespace pc_trainer
{
    /// <summary>
    /// Thin rounded track with a gradient fill, a horizontal glow band and a soft knob at the
    /// fill's leading edge.
    /// </summary>
    class ascProgressBar : Control
    {
        int _Maximum;
        int _Value;
        /// <summary>
        /// Written only inside OnPaint, so it holds the percentage of the last paint, not of the
        /// current Value.
        /// </summary>
        int _percent;

        public int Maximum
        {
            get { return _Maximum; }
            set
            {
                // The floor of 1 keeps the divisions by _Maximum in OnPaint from dividing by zero;
                // lowering Maximum below Value pulls Value down with it.
                if (value < 1) value = 1;
                if (value < _Value) _Value = value;
                _Maximum = value;
                Invalidate();
            }
        }

        public int Value
        {
            get { return _Value; }
            set
            {
                // Only the upper bound is enforced; zero or negative values are stored as given
                // and draw just the empty track.
                if (value > _Maximum) value = Maximum;
                _Value = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Stays stale after Value or Maximum changes until the control has been repainted.
        /// </summary>
        public int Percent => _percent;

        public ascProgressBar()
        {
            _Maximum = 100;
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, value: true);
            Size = new Size(200, 40);
            Font = new Font("Arial", 11f);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.Clear(Parent.BackColor);
            var roundness = 3;
            // Rounded to a whole percent, e.g. Value 50 of Maximum 200 gives 25.
            _percent = (int)Math.Round((double)_Value / _Maximum * 100);
            // Vertical centre of the control; at the default height of 40 this is Math.Round(19.5)
            // = 20, so the 7-pixel track starts at y 16.
            var y = (int)Math.Round((Height - 1) / 2.0);
            // The track is inset 12 pixels on the left and ends 13 pixels short of the right edge.
            var bg = new Rectangle(12, y - 4, Width - 25, 7);
            using var bgPath = Drawing.RoundRect(bg, roundness);
            using var bgBrush = new LinearGradientBrush(bg, Color.FromArgb(32, 32, 32), Color.FromArgb(45, 45, 45), 90f);
            g.FillPath(bgBrush, bgPath);

            // Width is scaled by Value/Maximum and then trimmed by (percent - 1)/4. At the default
            // width of 200 and Maximum 100: Value 50 gives 100 - 12.25, so 88; Value 100 gives 200
            // - 24.75, so 175, which is exactly the track width of 200 - 25.
            var bar = new Rectangle(12, y - 4, (int)Math.Round((double)Width / _Maximum * _Value - ((_percent - 1) / 4.0)), 7);
            // RoundRect and the gradient brush are skipped for an empty or negative width.
            if (bar.Width > 0)
            {
                using var barPath = Drawing.RoundRect(bar, roundness);
                using var barBrush = new LinearGradientBrush(bar, Color.FromArgb(5, 80, 140), Color.FromArgb(45, 180, 200), 0f);
                g.FillPath(barBrush, barPath);
                // Transparent everywhere except a narrow band around the middle, which with the
                // 90-degree brush becomes a horizontal highlight across the bar's centre.
                var barGlowColor = new ColorBlend(5);
                barGlowColor.Colors[0] = Color.Transparent;
                barGlowColor.Colors[1] = Color.Transparent;
                barGlowColor.Colors[2] = Color.FromArgb(0, 150, 220);
                barGlowColor.Colors[3] = Color.Transparent;
                barGlowColor.Colors[4] = Color.Transparent;
                barGlowColor.Positions = new[] { 0, 0.4f, 0.5f, 0.6f, 1 };
                using var barGlow = new LinearGradientBrush(bar, Color.Black, Color.Black, 90)
                {
                    InterpolationColors = barGlowColor
                };
                g.FillPath(barGlow, barPath);
            }

            // The knob is drawn only for a positive Value, even when the bar width is zero.
            if (_Value <= 0) return;
            // The knob spans the control's full height and sits 3 pixels left of the bar's end; at
            // height 40 it is 37 by 40, starting at y 0.
            var circle = new Rectangle(bar.Width - 3, 0, y * 2 - 3, y * 2);
            // A corner radius of half the height makes the rounded shape a full oval.
            var circlePath = Drawing.RoundRect(circle, y);
            var circleBrush = new PathGradientBrush(circlePath)
            {
                CenterColor = Color.FromArgb(230, 245, 255),
                SurroundColors = new[] { Color.Transparent }
            };
            g.FillPath(circleBrush, circlePath);
            circleBrush.Dispose();
            circlePath.Dispose();
        }
    }

    /// <summary>
    /// Makes CheckedChanged the event the designer wires up by default.
    /// </summary>
    [DefaultEvent(nameof(CheckedChanged))]
    class ascCheckBox : Control
    {
        public delegate void CheckedChangedEventHandler(object sender);

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public event CheckedChangedEventHandler CheckedChanged;

        bool _checked;

        public bool Checked
        {
            get { return _checked; }
            // Setting Checked from code repaints but does not raise CheckedChanged.
            set
            {
                _checked = value;
                Invalidate();
            }
        }

        public ascCheckBox()
        {
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, value: true);
            Size = new Size(120, 17);
            Font = new Font("Arial", 9f);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.Clear(Parent.BackColor);
            // The height is pinned to 17 on every paint, overriding any height set by layout or
            // the designer.
            Height = 17;
            // A 14 by 14 ring in the top-left corner; the label starts 4 pixels to its right, at x
            // 20.
            var box = new Rectangle(1, 1, Height - 3, Height - 3);
            using var ringPen = new Pen(Color.FromArgb(30, 140, 240), 2);
            g.DrawEllipse(ringPen, box);
            // Centres the text vertically on the 17-pixel height using its measured line height.
            var y = (int)Math.Round((Height - 1) / 2.0 - g.MeasureString(Text, Font).Height / 2f);
            using var textBrush = new SolidBrush(Color.FromArgb(160, 160, 160));
            g.DrawString(Text, Font, textBrush, new Point(Height - 1 + 4, y));
            if (_checked)
            {
                // The tick is a glyph from the Marlett symbol font, placed at a negative offset so
                // it lands inside the ring.
                using var markFont = new Font("Marlett", 17f);
                using var markBrush = new SolidBrush(Color.FromArgb(120, 180, 255));
                g.DrawString("a", markFont, markBrush, new Point(-3, -5));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Toggles on every press of any mouse button, then raises the event and repaints.
            if (_checked) _checked = false;
            else
            {
                _checked = true;
            }
            CheckedChanged?.Invoke(this);
            Invalidate();
        }
    }
    /// <summary>
    /// Pill-shaped on/off toggle; the knob sits on the right and "On" is printed on the left when
    /// checked, and the reverse when unchecked.
    /// </summary>
    [DefaultEvent(nameof(CheckedChanged))]
    class ascSwitch : Control
    {
        public delegate void CheckedChangedEventHandler(object sender);

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public event CheckedChangedEventHandler CheckedChanged;

        bool _checked;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                Invalidate();
            }
        }

        public ascSwitch()
        {
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, value: true);
            Size = new Size(40, 17);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.Clear(Parent.BackColor);
            // The radius is taken before the height is pinned below, so it reflects the height at
            // the start of this paint; at height 17 it is 8.
            var radius = (int)Math.Round((Height - 1) / 2.0);
            Height = 17;
            var switchBox = new Rectangle(0, 0, Width - 1, Height - 1);
            using var switchBoxPath = Drawing.RoundRect(switchBox, radius);
            using var statusFont = new Font("Arial", 8);
            using var statusBrush = new SolidBrush(Color.FromArgb(180, 180, 180));
            if (_checked)
            {
                using var switchBoxBrush = new LinearGradientBrush(switchBox, Color.FromArgb(10, 30, 50), Color.FromArgb(5, 80, 140), 90f);
                g.FillPath(switchBoxBrush, switchBoxPath);
                // On the default 40-pixel width the 10-pixel knob starts at x 26, leaving room for
                // "On" at x 5.
                var circle = new Rectangle(Width - 14, 3, 10, 10);
                using var circleBrush = new LinearGradientBrush(circle, Color.FromArgb(100, 220, 250), Color.FromArgb(15, 150, 220), 90f);
                g.FillEllipse(circleBrush, circle);
                // The extra pixel nudges the label down from the exact centre.
                var yStatus = (int)Math.Round((Height - 1) / 2.0 - g.MeasureString("On", statusFont).Height / 2f + 1f);
                g.DrawString("On", statusFont, statusBrush, new Point(5, yStatus));
                using var borderPen = new Pen(Color.FromArgb(5, 80, 140));
                g.DrawPath(borderPen, switchBoxPath);
            }
            else
            {
                using var switchBoxBrush = new LinearGradientBrush(switchBox, Color.FromArgb(40, 40, 40), Color.FromArgb(80, 80, 80), 90f);
                g.FillPath(switchBoxBrush, switchBoxPath);
                // Knob hugs the left edge, so "Off" is drawn to its right at x 15.
                var circle = new Rectangle(3, 3, 10, 10);
                using var circleBrush = new LinearGradientBrush(circle, Color.FromArgb(150, 150, 150), Color.FromArgb(120, 120, 120), 90f);
                g.FillEllipse(circleBrush, circle);
                var yStatus = (int)Math.Round((Height - 1) / 2.0 - g.MeasureString("Off", statusFont).Height / 2f + 1f);
                g.DrawString("Off", statusFont, statusBrush, new Point(15, yStatus));
                using var borderPen = new Pen(Color.FromArgb(80, 80, 80));
                g.DrawPath(borderPen, switchBoxPath);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Same toggle as the check box: any button press flips the state, raises
            // CheckedChanged and repaints.
            if (_checked) _checked = false;
            else
            {
                _checked = true;
            }
            CheckedChanged?.Invoke(this);
            Invalidate();
        }
    }
}
