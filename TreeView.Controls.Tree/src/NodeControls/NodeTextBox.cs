using System.Drawing;
using System.Windows.Forms;

namespace TreeView.Controls.Tree.NodeControls
{
    /// <summary>
    /// Shows the bound value as text, cut with an ellipsis when the cell is too narrow. Text of
    /// an excluded node is grey.
    /// </summary>
    public class NodeTextBox : BindableControl
    {
        private const TextFormatFlags Flags = TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;

        /// <summary>Typing in the tree selects the next row whose text starts with the keys typed.</summary>
        public bool IncrementalSearchEnabled { get; set; }

        internal string GetText(TreeNodeAdv node)
        {
            object value = GetValue(node);
            return value != null ? value.ToString() : "";
        }

        internal override int MeasureWidth(TreeNodeAdv node)
        {
            return TextRenderer.MeasureText(GetText(node), Parent.Font, Size.Empty, Flags).Width + 2;
        }

        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds)
        {
            Color color = Parent.ForeColor;
            if (node == Parent.SelectedNode && Parent.Focused)
                color = SystemColors.HighlightText;
            else if (node.IsExclude)
                color = SystemColors.GrayText;
            TextRenderer.DrawText(g, GetText(node), Parent.Font, bounds, color, Flags | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
