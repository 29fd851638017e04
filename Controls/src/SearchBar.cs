using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SearchBarControl
{
    /// <summary>
    /// A search box: a borderless text box inside a rounded frame with a magnifier at the right.
    /// txt_KeyPress passes on the text box's own key-press arguments, so a handler that sets
    /// e.Handled keeps the key out of the box.
    /// </summary>
    public class SearchBar : System.Windows.Forms.UserControl
    {
        public System.Windows.Forms.TextBox m_RoundTextbox;

        public event KeyPressEventHandler txt_KeyPress;

        public SearchBar()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                          ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            this.m_RoundTextbox = new System.Windows.Forms.TextBox();
            this.m_RoundTextbox.BorderStyle = BorderStyle.None;
            this.m_RoundTextbox.BackColor = Color.White;
            this.m_RoundTextbox.KeyPress += delegate(object sender, KeyPressEventArgs e)
            {
                if (txt_KeyPress != null)
                    txt_KeyPress(this, e);
            };
            this.Controls.Add(this.m_RoundTextbox);
            this.Size = new Size(250, 26);
        }

        /// <summary>
        /// The text of the box.
        /// </summary>
        public string SearchText
        {
            get { return m_RoundTextbox.Text; }
            set { m_RoundTextbox.Text = value; }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int inset = Height / 2;
            m_RoundTextbox.Location = new Point(inset, (Height - m_RoundTextbox.Height) / 2);
            m_RoundTextbox.Width = Math.Max(10, Width - inset - Height - 4);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            int d = Height - 1;
            using (GraphicsPath frame = new GraphicsPath())
            {
                frame.AddArc(0, 0, d, d, 90, 180);
                frame.AddArc(Width - 1 - d, 0, d, d, 270, 180);
                frame.CloseFigure();
                e.Graphics.FillPath(Brushes.White, frame);
                using (Pen pen = new Pen(Color.FromArgb(160, 180, 200)))
                {
                    e.Graphics.DrawPath(pen, frame);
                }
            }
            // The magnifier: a ring and its handle, in the right end of the frame.
            int r = Height / 3;
            int x = Width - Height + (Height - r) / 2 - 2, y = (Height - r) / 2 - 2;
            using (Pen pen = new Pen(Color.Gray, 2))
            {
                e.Graphics.DrawEllipse(pen, x, y, r, r);
                e.Graphics.DrawLine(pen, x + r - 1, y + r - 1, x + r + r / 2, y + r + r / 2);
            }
        }
    }
}
