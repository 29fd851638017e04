using System.Drawing;
using System.Windows.Forms;

namespace TreeView.Controls.Tree.NodeControls
{
    /// <summary>
    /// The expander the tree puts before the first column's controls. A left click expands or
    /// collapses the node.
    /// </summary>
    internal class NodePlusMinus : NodeControl
    {
        internal const int Width = 16;

        internal override int MeasureWidth(TreeNodeAdv node)
        {
            return Width;
        }

        internal override void MouseDown(TreeNodeAdvMouseEventArgs args)
        {
            if (args.Button != MouseButtons.Left)
                return;
            if (args.Node.IsExpanded)
                args.Node.Collapse();
            else
                args.Node.Expand();
        }

        /// <summary>
        /// A box with + or -, then the tree's PlusImage/MinusImage over it when set.
        /// </summary>
        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds)
        {
            if (!node.CanExpand)
                return;
            Rectangle box = new Rectangle(bounds.X + (bounds.Width - 9) / 2, bounds.Y + (bounds.Height - 9) / 2, 8, 8);
            g.FillRectangle(Brushes.White, box);
            g.DrawRectangle(Pens.Gray, box);
            g.DrawLine(Pens.Black, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
            if (!node.IsExpanded)
                g.DrawLine(Pens.Black, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
            Image image = node.IsExpanded ? Parent.MinusImage : Parent.PlusImage;
            if (image != null)
                g.DrawImage(image, bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
        }
    }
}
