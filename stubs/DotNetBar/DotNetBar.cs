// Plain stand-in for the commercial DevComponents DotNetBar controls (which no registry serves),
// written for this project over Windows Forms, with only the members the project uses.
// This file: the form base class, the style manager, ElementStyle, ButtonX and Slider.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    /// <summary>Canvas and base colour of a Metro colour scheme.</summary>
    public struct MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }
        public Color CanvasColor { get; set; }
        public Color BaseColor { get; set; }
    }
}

namespace DevComponents.DotNetBar
{
    public enum eStyle { Office2007Blue, Office2007Silver, Office2007Black, Office2010Silver, Office2010Blue, Office2010Black, Windows7Blue, Metro }
    public enum eDotNetBarStyle { StyleManagerControlled, OfficeXP, Office2003, VS2005, Office2007, Office2010, Windows7, Metro }
    public enum eCornerType { Square, Rounded, Diagonal, Inherit }
    public enum eSliderLabelPosition { Left, Right, Top, Bottom }

    /// <summary>A plain Windows Forms form; the application's main form derives from it.</summary>
    public class Office2007Form : Form
    {
    }

    /// <summary>Holds the application's style choice; the stand-in controls have one fixed look.</summary>
    public class StyleManager : Component
    {
        public StyleManager() { }
        public StyleManager(IContainer container) { if (container != null) container.Add(this); }
        /// <summary>
        /// Neither property is read by any control here, so changing the style repaints nothing.
        /// DotNetBar's StyleManager recolours all its controls to the chosen style.
        /// </summary>
        public eStyle ManagerStyle { get; set; } = eStyle.Office2007Blue;
        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    /// <summary>Visual style description of an element (border corners, text colour).</summary>
    public class ElementStyle
    {
        public string Class { get; set; } = "";
        /// <summary>
        /// CornerType and Class are not used in drawing, so every face here has square corners
        /// whatever is set.
        /// </summary>
        public eCornerType CornerType { get; set; } = eCornerType.Inherit;
        public string Name { get; set; } = "";
        public Color TextColor { get; set; } = Color.Empty;
    }

    internal static class Draw
    {
        public static readonly Color Highlight = Color.FromArgb(255, 163, 26);

        public static void Face(Graphics g, Rectangle r, bool hot, bool pressed, bool enabled)
        {
            if (r.Width <= 1 || r.Height <= 1) return;
            Color top, bottom;
            if (!enabled) { top = Color.FromArgb(235, 235, 235); bottom = Color.FromArgb(210, 210, 210); }
            else if (pressed) { top = Color.FromArgb(255, 205, 130); bottom = Highlight; }
            else if (hot) { top = Color.FromArgb(255, 245, 210); bottom = Color.FromArgb(255, 215, 120); }
            else { top = Color.FromArgb(250, 250, 250); bottom = Color.FromArgb(200, 203, 208); }
            using (var b = new LinearGradientBrush(r, top, bottom, LinearGradientMode.Vertical)) g.FillRectangle(b, r);
            using (var p = new Pen(enabled ? Color.FromArgb(90, 90, 90) : Color.FromArgb(170, 170, 170)))
                g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
        }

        public static void Picture(Graphics g, Image img, Rectangle r, bool enabled)
        {
            var dest = new Rectangle(r.X + (r.Width - img.Width) / 2, r.Y + (r.Height - img.Height) / 2, img.Width, img.Height);
            if (enabled) { g.DrawImage(img, dest); return; }
            var m = new ColorMatrix(new[] {
                new float[] { .3f, .3f, .3f, 0, 0 }, new float[] { .59f, .59f, .59f, 0, 0 },
                new float[] { .11f, .11f, .11f, 0, 0 }, new float[] { 0, 0, 0, .45f, 0 }, new float[] { 0, 0, 0, 0, 1 } });
            using (var a = new ImageAttributes())
            {
                a.SetColorMatrix(m);
                g.DrawImage(img, dest, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, a);
            }
        }

        public static StringFormat Format(StringAlignment align)
        {
            return new StringFormat(StringFormatFlags.NoWrap)
            { Alignment = align, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
        }
    }

    /// <summary>A push button showing an image or text, optionally a toggle (Checked).</summary>
    public class ButtonX : Control
    {
        private Image image;
        private bool isChecked, hot, pressed;

        public ButtonX()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            // Click is raised by OnMouseUp, as a button does, so fast clicks are not turned into DoubleClick.
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);
        }

        public event EventHandler CheckedChanged;

        public Image Image { get { return image; } set { image = value; Invalidate(); } }
        /// <summary>
        /// This style is ignored here; the button always draws the same gradient face.
        /// </summary>
        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;
        public bool FocusCuesEnabled { get; set; } = true;
        public bool AutoCheckOnClick { get; set; }
        /// <summary>
        /// This stub has no sub-items or drop-down part, so the width is never used. DotNetBar's
        /// ButtonX reserves it for the expand part of a button with sub-items.
        /// </summary>
        public int SubItemsExpandWidth { get; set; } = 12;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Invalidate();
                OnCheckedChanged(EventArgs.Empty);
            }
        }

        /// <summary>Presses the button: toggles Checked when AutoCheckOnClick, then raises Click.</summary>
        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected virtual void OnCheckedChanged(EventArgs e)
        {
            CheckedChanged?.Invoke(this, e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (AutoCheckOnClick) Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnMouseEnter(EventArgs e) { hot = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { hot = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) { pressed = true; Invalidate(); }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool click = pressed && e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location);
            pressed = false;
            Invalidate();
            base.OnMouseUp(e);
            if (click && Enabled) OnClick(EventArgs.Empty);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Space && !e.Handled) PerformClick();
        }

        protected override void OnTextChanged(EventArgs e) { Invalidate(); base.OnTextChanged(e); }
        protected override void OnEnabledChanged(EventArgs e) { if (!Enabled) hot = pressed = false; Invalidate(); base.OnEnabledChanged(e); }
        protected override void OnGotFocus(EventArgs e) { Invalidate(); base.OnGotFocus(e); }
        protected override void OnLostFocus(EventArgs e) { Invalidate(); base.OnLostFocus(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            var r = ClientRectangle;
            using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
            Draw.Face(g, r, hot && Enabled, (pressed && hot) || isChecked, Enabled);
            if (image != null)
                Draw.Picture(g, image, r, Enabled);
            else if (!string.IsNullOrEmpty(Text))
                using (var b = new SolidBrush(Enabled ? Color.Black : SystemColors.GrayText))
                using (var f = Draw.Format(StringAlignment.Center))
                    g.DrawString(Text, Font, b, r, f);
            if (FocusCuesEnabled && Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(r, -3, -3));
            base.OnPaint(e);
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A horizontal slider with an optional text label; integer values from Minimum to Maximum.</summary>
    public class Slider : Control
    {
        private const int ThumbWidth = 9;
        private int minimum, maximum = 100, value;
        private bool dragging;
        private eSliderLabelPosition labelPosition = eSliderLabelPosition.Left;
        private int labelWidth = 38;
        private bool trackMarker = true;
        private Color textColor = Color.Empty;

        public Slider()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public event EventHandler ValueChanged;

        public int Minimum { get { return minimum; } set { minimum = value; if (maximum < value) maximum = value; Value = this.value; Invalidate(); } }
        public int Maximum { get { return maximum; } set { maximum = value; if (minimum > value) minimum = value; Value = this.value; Invalidate(); } }

        public int Value
        {
            get { return value; }
            set
            {
                int v = Math.Max(minimum, Math.Min(maximum, value));
                if (v == this.value) return;
                this.value = v;
                Invalidate();
                OnValueChanged(EventArgs.Empty);
            }
        }

        public Color TextColor { get { return textColor; } set { textColor = value; Invalidate(); } }
        public eSliderLabelPosition LabelPosition { get { return labelPosition; } set { labelPosition = value; Invalidate(); } }
        public int LabelWidth { get { return labelWidth; } set { labelWidth = Math.Max(0, value); Invalidate(); } }
        public bool TrackMarker { get { return trackMarker; } set { trackMarker = value; Invalidate(); } }
        public bool FocusCuesEnabled { get; set; } = true;
        /// <summary>
        /// Style and BackgroundStyle change nothing drawn here; the slider always paints BackColor
        /// and its own grey track.
        /// </summary>
        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        private Rectangle LabelBounds()
        {
            var r = ClientRectangle;
            int h = Font.Height + 2;
            switch (labelPosition)
            {
                case eSliderLabelPosition.Left: return new Rectangle(0, 0, Math.Min(labelWidth, r.Width), r.Height);
                case eSliderLabelPosition.Right: return new Rectangle(Math.Max(0, r.Width - labelWidth), 0, Math.Min(labelWidth, r.Width), r.Height);
                case eSliderLabelPosition.Top: return new Rectangle(0, 0, r.Width, h);
                default: return new Rectangle(0, Math.Max(0, r.Height - h), r.Width, h);
            }
        }

        private Rectangle TrackBounds()
        {
            var r = ClientRectangle;
            var l = LabelBounds();
            switch (labelPosition)
            {
                case eSliderLabelPosition.Left: return new Rectangle(l.Right, 0, Math.Max(0, r.Width - l.Width), r.Height);
                case eSliderLabelPosition.Right: return new Rectangle(0, 0, l.X, r.Height);
                case eSliderLabelPosition.Top: return new Rectangle(0, l.Bottom, r.Width, Math.Max(0, r.Height - l.Height));
                default: return new Rectangle(0, 0, r.Width, l.Y);
            }
        }

        // x range of the thumb centre inside the track
        private void Span(out int x0, out int x1)
        {
            var t = TrackBounds();
            x0 = t.X + ThumbWidth / 2 + 2;
            x1 = Math.Max(x0, t.Right - ThumbWidth / 2 - 3);
        }

        private int XOf(int v)
        {
            Span(out int x0, out int x1);
            return maximum == minimum ? x0 : x0 + (int)Math.Round((double)(v - minimum) * (x1 - x0) / (maximum - minimum));
        }

        private int ValueAt(int x)
        {
            Span(out int x0, out int x1);
            if (x1 == x0) return minimum;
            return minimum + (int)Math.Round((double)(x - x0) * (maximum - minimum) / (x1 - x0));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || !TrackBounds().Contains(e.Location)) return;
            if (GetStyle(ControlStyles.Selectable) && CanFocus) Focus();
            dragging = true;
            Capture = true;
            Value = ValueAt(e.X);
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging) Value = ValueAt(e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!dragging) return;
            dragging = false;
            Capture = false;
            Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Left || keyData == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Left) { Value = value - 1; e.Handled = true; }
            else if (e.KeyCode == Keys.Right) { Value = value + 1; e.Handled = true; }
        }

        protected override void OnTextChanged(EventArgs e) { Invalidate(); base.OnTextChanged(e); }
        protected override void OnEnabledChanged(EventArgs e) { Invalidate(); base.OnEnabledChanged(e); }
        protected override void OnGotFocus(EventArgs e) { Invalidate(); base.OnGotFocus(e); }
        protected override void OnLostFocus(EventArgs e) { Invalidate(); base.OnLostFocus(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, ClientRectangle);
            if (!string.IsNullOrEmpty(Text))
            {
                Color c = !Enabled ? SystemColors.GrayText : textColor.IsEmpty ? ForeColor : textColor;
                var align = labelPosition == eSliderLabelPosition.Right ? StringAlignment.Far
                    : labelPosition == eSliderLabelPosition.Left ? StringAlignment.Near : StringAlignment.Center;
                using (var b = new SolidBrush(c))
                using (var f = Draw.Format(align))
                    g.DrawString(Text, Font, b, LabelBounds(), f);
            }
            var t = TrackBounds();
            if (t.Width < ThumbWidth + 4 || t.Height < 6) return;
            Span(out int x0, out int x1);
            int cy = t.Y + t.Height / 2;
            using (var b = new SolidBrush(Enabled ? Color.FromArgb(120, 120, 120) : Color.FromArgb(190, 190, 190)))
                g.FillRectangle(b, x0 - 2, cy - 2, x1 - x0 + 4, 4);
            if (trackMarker && maximum > minimum && (x1 - x0) / (maximum - minimum) >= 3)
                using (var p = new Pen(Color.FromArgb(150, 150, 150)))
                    for (int v = minimum; v <= maximum; v++)
                        g.DrawLine(p, XOf(v), cy + 5, XOf(v), cy + 7);
            int th = Math.Min(t.Height - 4, 17);
            var thumb = new Rectangle(XOf(value) - ThumbWidth / 2, cy - th / 2, ThumbWidth, th);
            Draw.Face(g, thumb, false, dragging, Enabled);
            if (FocusCuesEnabled && Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(t, -1, -1));
            base.OnPaint(e);
        }
    }
}
