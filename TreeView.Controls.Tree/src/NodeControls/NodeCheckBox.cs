using System.Drawing;
using System.Windows.Forms;

namespace TreeView.Controls.Tree.NodeControls
{
    /// <summary>
    /// A three-state check box bound to a CheckState property. A left click or Space
    /// toggles it: Unchecked becomes Checked, Checked and Indeterminate become Unchecked. The new
    /// state is written back to the item and the tree raises NodeCheck.
    /// </summary>
    public class NodeCheckBox : BindableControl
    {
        private const int BoxSize = 13;

        public bool EditEnabled { get; set; }

        internal CheckState GetCheckState(TreeNodeAdv node)
        {
            object value = GetValue(node);
            return value is CheckState ? (CheckState)value : CheckState.Unchecked;
        }

        internal void Toggle(TreeNodeAdv node, TreeNodeAdvMouseEventArgs args)
        {
            SetValue(node, GetCheckState(node) == CheckState.Unchecked ? CheckState.Checked : CheckState.Unchecked);
            Parent.Invalidate();
            args.Node = node;
            Parent.OnNodeCheck(args);
        }

        internal override void MouseDown(TreeNodeAdvMouseEventArgs args)
        {
            if (args.Button == MouseButtons.Left && EditEnabled)
                Toggle(args.Node, args);
        }

        private Image GetImage(CheckState state)
        {
            if (state == CheckState.Checked)
                return Parent.CheckImage;
            return state == CheckState.Unchecked ? Parent.UnCheckImage : Parent.TriCheckImage;
        }

        internal override int MeasureWidth(TreeNodeAdv node)
        {
            Image image = Parent.CheckImage;
            return image != null ? System.Math.Max(BoxSize, image.Width) : BoxSize;
        }

        /// <summary>
        /// The standard box is drawn first and the tree's image for the state over it, so an
        /// image that is missing or blank still leaves a visible box.
        /// </summary>
        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds)
        {
            CheckState state = GetCheckState(node);
            Rectangle box = new Rectangle(bounds.X, bounds.Y + (bounds.Height - BoxSize) / 2, BoxSize, BoxSize);
            if (state == CheckState.Indeterminate)
                ControlPaint.DrawMixedCheckBox(g, box, ButtonState.Checked | ButtonState.Flat);
            else
                ControlPaint.DrawCheckBox(g, box, state == CheckState.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
            Image image = GetImage(state);
            if (image != null)
                g.DrawImage(image, bounds.X, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
        }
    }
}
