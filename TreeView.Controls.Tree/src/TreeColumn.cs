using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace TreeView.Controls.Tree
{
    /// <summary>
    /// A header column of a TreeViewAdv with UseColumns set. Node controls name their column in
    /// ParentColumn; a control whose column is not in the tree's Columns is not shown.
    /// </summary>
    public class TreeColumn
    {
        private string _header;
        private int _width = 50;

        internal TreeColumnCollection Owner { get; set; }

        public string Header
        {
            get { return _header; }
            set { _header = value; Changed(); }
        }

        public SortOrder SortOrder { get; set; }

        /// <summary>Shown as the header's tool tip.</summary>
        public string TooltipText { get; set; }

        /// <summary>Alignment of the header text.</summary>
        public HorizontalAlignment TextAlign { get; set; }

        public int Width
        {
            get { return _width; }
            set { _width = Math.Max(0, value); Changed(); }
        }

        private void Changed()
        {
            if (Owner != null)
                Owner.Tree.FullUpdate();
        }
    }

    public class TreeColumnCollection : Collection<TreeColumn>
    {
        internal TreeColumnCollection(TreeViewAdv tree)
        {
            Tree = tree;
        }

        internal TreeViewAdv Tree { get; private set; }

        protected override void InsertItem(int index, TreeColumn item)
        {
            base.InsertItem(index, item);
            item.Owner = this;
            Tree.FullUpdate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            Tree.FullUpdate();
        }
    }
}
