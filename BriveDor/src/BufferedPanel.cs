/*
 * A Panel that paints double-buffered. The constructor turns on DoubleBuffered and the user-paint,
 * paint-only-in-WM_PAINT and double-buffer styles, then applies them with UpdateStyles, which cuts
 * flicker when owners draw on it.
 */
using System.Windows.Forms;

namespace BriveDor
{
    public class BufferedPanel : Panel
    {
        private System.ComponentModel.IContainer components = null;

        public BufferedPanel()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        private void AutoScaleMode()
        {
        }

        /// <summary>
        /// components is assigned only in InitializeComponent, so it stays null, and nothing is
        /// disposed here, unless that method has run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
