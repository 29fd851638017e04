/*
 * A Panel that turns on double buffering in its constructor, so each repaint is drawn off-screen
 * and then shown in one step.
 */
using System.Windows.Forms;

namespace LorsaRel
{
    public class BufferedPanel : Panel
    {
        private System.ComponentModel.IContainer components;

        public BufferedPanel()
        {
            this.DoubleBuffered = true;

            // AllPaintingInWmPaint folds the background erase into the paint pass, so there is no
            // separate erase that could flash.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        private void AutoScaleMode()
        {
         
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
