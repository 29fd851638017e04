using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ProgressBarControl
{
    /// <summary>
    /// A percentage bar drawn by itself: a border, the filled part in a gradient from StartColor,
    /// and ProgressText written at ProgressTextLocation. With RedEnd the gradient runs to red
    /// across the whole width, so a bar that is nearly full (a quota) ends in red.
    /// </summary>
    public class ProgressBar : System.Windows.Forms.UserControl
    {
        private int m_Value = 0;
        private string m_ProgressText = "";
        private Point m_ProgressTextLocation = new Point(0, 0);
        private bool m_RedEnd = false;
        private Color m_StartColor = Color.FromArgb(0, 211, 40);

        public ProgressBar()
        {
            // All drawing happens in OnPaint on a double buffer, so the bar does not flicker.
            // ResizeRedraw repaints on resize because the fill width depends on Width.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                          ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            this.Size = new Size(100, 18);
        }

        /// <summary>
        /// Percent done, kept within 0..100.
        /// </summary>
        public int Value
        {
            get { return m_Value; }
            set
            {
                // Out-of-range input is clamped, not rejected: 150 becomes 100 and -5 becomes 0.
                m_Value = Math.Max(0, Math.Min(100, value));
                Invalidate();
            }
        }

        public string ProgressText
        {
            get { return m_ProgressText; }
            set
            {
                m_ProgressText = value ?? "";
                Invalidate();
            }
        }

        public Point ProgressTextLocation
        {
            get { return m_ProgressTextLocation; }
            set
            {
                m_ProgressTextLocation = value;
                Invalidate();
            }
        }

        public bool RedEnd
        {
            get { return m_RedEnd; }
            set
            {
                m_RedEnd = value;
                Invalidate();
            }
        }

        public Color StartColor
        {
            get { return m_StartColor; }
            set
            {
                m_StartColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Below 3 pixels the inner rectangle would have no width or height.
            if (Width < 3 || Height < 3)
                return;
            Rectangle inner = new Rectangle(1, 1, Width - 2, Height - 2);
            using (SolidBrush back = new SolidBrush(Color.FromArgb(235, 235, 235)))
            {
                e.Graphics.FillRectangle(back, inner);
            }
            // Multiply before dividing, or integer division gives 0 for every value under 100.
            // Width 98 at value 50 fills 49 pixels.
            int filled = inner.Width * m_Value / 100;
            if (filled > 0)
            {
                Color endColor = m_RedEnd ? Color.Red : ControlPaint.Dark(m_StartColor, 0.1f);
                // The brush spans the whole control, so a pixel's colour depends on its position.
                // At 50 the fill stops halfway to the end colour.
                using (LinearGradientBrush fill = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), m_StartColor, endColor, LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(fill, new Rectangle(inner.X, inner.Y, filled, inner.Height));
                }
            }
            // The border is drawn after the fill so the fill never covers it. Width - 1 and Height
            // - 1 keep the one-pixel outline inside the control.
            using (Pen border = new Pen(Color.FromArgb(160, 160, 160)))
            {
                e.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
            }
            if (m_ProgressText != "")
            {
                TextRenderer.DrawText(e.Graphics, m_ProgressText, Font, m_ProgressTextLocation, ForeColor);
            }
        }
    }
}
