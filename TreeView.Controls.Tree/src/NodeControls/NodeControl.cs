using System.Collections.ObjectModel;
using System.Drawing;
using System.Reflection;

namespace TreeView.Controls.Tree.NodeControls
{
    /// <summary>
    /// Draws one part of a row (check box, icon, text) in the cell of ParentColumn, LeftMargin
    /// pixels after the part before it.
    /// </summary>
    public abstract class NodeControl
    {
        private TreeColumn _parentColumn;

        /// <summary>The tree the control was added to.</summary>
        internal TreeViewAdv Parent { get; set; }

        public int LeftMargin { get; set; }

        public TreeColumn ParentColumn
        {
            get { return _parentColumn; }
            set
            {
                _parentColumn = value;
                if (Parent != null)
                    Parent.FullUpdate();
            }
        }

        internal abstract int MeasureWidth(TreeNodeAdv node);

        internal abstract void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds);

        internal virtual void MouseDown(TreeNodeAdvMouseEventArgs args)
        {
        }
    }

    /// <summary>
    /// A node control that shows the property DataPropertyName of the node's model item.
    /// </summary>
    public abstract class BindableControl : NodeControl
    {
        public string DataPropertyName { get; set; }

        internal object GetValue(TreeNodeAdv node)
        {
            PropertyInfo property = GetProperty(node);
            return property != null ? property.GetValue(node.Tag, null) : null;
        }

        internal void SetValue(TreeNodeAdv node, object value)
        {
            PropertyInfo property = GetProperty(node);
            if (property != null && property.CanWrite)
                property.SetValue(node.Tag, value, null);
        }

        private PropertyInfo GetProperty(TreeNodeAdv node)
        {
            if (node.Tag == null || string.IsNullOrEmpty(DataPropertyName))
                return null;
            return node.Tag.GetType().GetProperty(DataPropertyName);
        }

        /// <summary>For example "NodeCheckBox (IsChecked)".</summary>
        public override string ToString()
        {
            return GetType().Name + " (" + DataPropertyName + ")";
        }
    }

    public class NodeControlsCollection : Collection<NodeControl>
    {
        private readonly TreeViewAdv _tree;

        internal NodeControlsCollection(TreeViewAdv tree)
        {
            _tree = tree;
        }

        protected override void InsertItem(int index, NodeControl item)
        {
            base.InsertItem(index, item);
            item.Parent = _tree;
            _tree.FullUpdate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            _tree.FullUpdate();
        }
    }
}
