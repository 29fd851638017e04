using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TreeView.Controls.Tree
{
    /// <summary>
    /// One row of a TreeViewAdv: it holds a model item in Tag. Children are read from the model
    /// the first time the node is expanded.
    /// </summary>
    public class TreeNodeAdv
    {
        internal readonly List<TreeNodeAdv> Nodes = new List<TreeNodeAdv>();
        private readonly ReadOnlyCollection<TreeNodeAdv> _children;

        /// <summary>
        /// Marks the item as excluded from backup; its text is drawn grey.
        /// </summary>
        public bool _isExlude;

        internal TreeNodeAdv(TreeViewAdv tree, object tag)
        {
            Tree = tree;
            Tag = tag;
            _children = Nodes.AsReadOnly();
        }

        public TreeViewAdv Tree { get; private set; }

        public object Tag { get; private set; }

        /// <summary>Null only for the invisible Root; top items have Root as parent.</summary>
        public TreeNodeAdv Parent { get; internal set; }

        public ReadOnlyCollection<TreeNodeAdv> Children
        {
            get { return _children; }
        }

        public bool IsLeaf { get; internal set; }

        public bool IsExpanded { get; internal set; }

        /// <summary>True once the children have been read from the model.</summary>
        internal bool IsExpandedOnce { get; set; }

        public bool CanExpand
        {
            get { return Nodes.Count > 0 || (!IsExpandedOnce && !IsLeaf); }
        }

        public bool IsExclude
        {
            get { return _isExlude; }
            set { _isExlude = value; }
        }

        internal int Level
        {
            get { return Parent == null ? 0 : Parent.Level + 1; }
        }

        public void Expand()
        {
            Tree.SetExpanded(this, true);
        }

        public void Collapse()
        {
            Tree.SetExpanded(this, false);
        }

        /// <summary>The model item's text, e.g. its path.</summary>
        public override string ToString()
        {
            return Tag != null ? Tag.ToString() : base.ToString();
        }
    }
}
