using System;
using System.Drawing;

namespace TreeView.Controls.Tree.NodeControls
{
    /// <summary>
    /// Shows the bound Image; an item without one gets a drawn page (leaf) or folder (open when
    /// expanded).
    /// </summary>
    public class NodeStateIcon : BindableControl
    {
        private const int DefaultSize = 16;

        public ImageScaleMode ScaleMode { get; set; }

        private Size GetSize(Image image)
        {
            if (image == null)
                return new Size(DefaultSize, DefaultSize);
            if (ScaleMode == ImageScaleMode.Fit && image.Height > Parent.RowHeight)
                return new Size(image.Width * Parent.RowHeight / image.Height, Parent.RowHeight);
            return image.Size;
        }

        internal override int MeasureWidth(TreeNodeAdv node)
        {
            return GetSize(GetValue(node) as Image).Width;
        }

        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds)
        {
            Image image = GetValue(node) as Image;
            Size size = GetSize(image);
            // Centres vertically; the clamp keeps a taller icon starting at the row top instead of
            // above it.
            Rectangle r = new Rectangle(bounds.X, bounds.Y + Math.Max(0, (bounds.Height - size.Height) / 2), size.Width, size.Height);
            if (image != null)
            {
                g.DrawImage(image, r);
            }
            else if (node.IsLeaf)
            {
                // The drawn page and folder must stay inside the DefaultSize square reserved for
                // them.
                g.FillRectangle(Brushes.White, r.X + 3, r.Y + 1, 10, 13);
                g.DrawRectangle(Pens.Gray, r.X + 3, r.Y + 1, 10, 13);
            }
            else
            {
                g.FillRectangle(node.IsExpanded ? Brushes.LightYellow : Brushes.Khaki, r.X + 1, r.Y + 4, 14, 10);
                g.DrawRectangle(Pens.DarkGoldenrod, r.X + 1, r.Y + 4, 14, 10);
                g.DrawLine(Pens.DarkGoldenrod, r.X + 1, r.Y + 3, r.X + 6, r.Y + 3);
            }
        }
    }
}
