using System;
using System.Drawing;
using System.Windows.Forms;
using TreeView.Controls.Tree.NodeControls;

namespace TreeView.Controls.Tree
{
    public class TreeViewAdvEventArgs : EventArgs
    {
        public TreeViewAdvEventArgs(TreeNodeAdv node)
        {
            Node = node;
        }

        public TreeNodeAdv Node { get; private set; }
    }

    public class TreeNodeAdvMouseEventArgs : MouseEventArgs
    {
        public TreeNodeAdvMouseEventArgs(MouseEventArgs args)
            : base(args.Button, args.Clicks, args.X, args.Y, args.Delta)
        {
        }

        public TreeNodeAdv Node { get; internal set; }
    }

    /// <summary>
    /// What lies under a point of the tree: the row's node (null outside the rows), the node
    /// control there (null on an empty part of the row) and that control's bounds.
    /// </summary>
    public struct NodeControlInfo
    {
        public NodeControlInfo(NodeControl control, Rectangle bounds, TreeNodeAdv node)
            : this()
        {
            Control = control;
            Bounds = bounds;
            Node = node;
        }

        public NodeControl Control { get; private set; }
        public Rectangle Bounds { get; private set; }
        public TreeNodeAdv Node { get; private set; }
    }

    /// <summary>How NodeStateIcon fits an image into its row.</summary>
    public enum ImageScaleMode
    {
        /// <summary>Natural size, cut at the row's edges.</summary>
        Clip,
        /// <summary>Scaled down to the row height when taller.</summary>
        Fit
    }

    public interface IToolTipProvider
    {
        string GetToolTip(TreeNodeAdv node, NodeControl nodeControl);
    }
}
