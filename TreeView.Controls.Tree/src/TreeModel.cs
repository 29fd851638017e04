using System;
using System.Collections;
using System.Linq;

namespace TreeView.Controls.Tree
{
    /// <summary>
    /// The data behind a TreeViewAdv. The tree asks for the children of a path only when that
    /// path is first expanded (or read again with ReadChilds).
    /// </summary>
    public interface ITreeModel
    {
        IEnumerable GetChildren(TreePath treePath);
        bool IsLeaf(TreePath treePath);
        /// <summary>Items under the path changed their values: the tree repaints.</summary>
        event EventHandler<TreePathEventArgs> NodesChanged;
        /// <summary>The children under the path changed: the tree reads them again.</summary>
        event EventHandler<TreePathEventArgs> StructureChanged;
    }

    /// <summary>
    /// The chain of model items from the top down to one item. The empty path stands for the
    /// invisible root.
    /// </summary>
    public class TreePath
    {
        public static readonly TreePath Empty = new TreePath(new object[0]);

        private readonly object[] _path;

        public TreePath(object[] path)
        {
            _path = path;
        }

        public TreePath(TreePath parent, object node)
        {
            _path = parent._path.Concat(new[] { node }).ToArray();
        }

        public object[] FullPath
        {
            get { return _path; }
        }

        public object LastNode
        {
            get { return _path.Length > 0 ? _path[_path.Length - 1] : null; }
        }

        public bool IsEmpty()
        {
            return _path.Length == 0;
        }
    }

    public class TreePathEventArgs : EventArgs
    {
        public TreePathEventArgs(TreePath path)
        {
            Path = path;
        }

        public TreePath Path { get; private set; }
    }

    /// <summary>
    /// Wraps a model. Children keep the inner model's order unless a Comparer is set.
    /// </summary>
    public class SortedTreeModel : ITreeModel
    {
        private readonly ITreeModel _innerModel;

        public SortedTreeModel(ITreeModel innerModel)
        {
            _innerModel = innerModel;
            _innerModel.NodesChanged += (s, e) => { if (NodesChanged != null) NodesChanged(this, e); };
            _innerModel.StructureChanged += (s, e) => { if (StructureChanged != null) StructureChanged(this, e); };
        }

        /// <summary>Null (the default) keeps the inner model's order.</summary>
        public IComparer Comparer { get; set; }

        public event EventHandler<TreePathEventArgs> NodesChanged;
        public event EventHandler<TreePathEventArgs> StructureChanged;

        public IEnumerable GetChildren(TreePath treePath)
        {
            IEnumerable children = _innerModel.GetChildren(treePath);
            if (Comparer == null || children == null)
                return children;
            ArrayList list = new ArrayList();
            foreach (object child in children)
                list.Add(child);
            list.Sort(Comparer);
            return list;
        }

        public bool IsLeaf(TreePath treePath)
        {
            return _innerModel.IsLeaf(treePath);
        }
    }

    /// <summary>
    /// A plain model item with a text.
    /// </summary>
    public class Node
    {
        private string _text;

        public Node(string text)
        {
            Text = text;
        }

        public virtual string Text
        {
            get { return _text; }
            set { _text = value; }
        }
    }
}
