/*
 * Model items for a folder-browser tree. BaseItem holds the shared state: path, icon, file flag,
 * mode, size, display name, version, date, check state, and links to a parent item and an owning
 * FolderBrowserModel. RootItem, FolderItem and FileItem differ only in how Name is derived and in
 * the IsFile value each constructor sets. ExpanderItem adds a log file name and seek position to a
 * folder item. MyNode is a tree node that rejects empty text and keeps its own checked flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using obrovex;
using System.Xml.Serialization;

namespace BriveDor
{
    #region Classes


	#region BaseItem


	// Describes one item in the model (BaseItem)
	public abstract class BaseItem
	{
        
        private string _path = "";
		private Image _icon;
		private bool _IsFile;
        /// <summary>
        /// Items start in mode 1 unless a caller sets nPortable.
        /// </summary>
        private int _nPortable = 1;
        private string _size;
        private string _displayName;
        private string _version = "";
        private string _date;
		private BaseItem _parent;
        private System.Windows.Forms.CheckState _isChecked;

        private FolderBrowserModel _owner; 

		/// <summary>
		/// The derived classes compute Name from other fields and discard any value assigned to it.
		/// </summary>
		public abstract string Name
		{
			get;set;
		}
		public string ItemPath
		{
            get { return _path; }
            set { _path = value; }
		}
		public Image Icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		public bool IsFile
		{
			get { return _IsFile; }
			set { _IsFile = value; }
		}
        public int nPortable
        {
            get { return _nPortable; }
            set { _nPortable = value; }
        }
        public string Size
        {
            get { return _size; }
            set { _size = value; }
        }
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }
        public BaseItem Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}
        public System.Windows.Forms.CheckState IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }

        public FolderBrowserModel Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
		/// <summary>
		/// Returns the full path, not Name, so anything that displays an item through ToString
		/// shows its path.
		/// </summary>
		public override string ToString()
		{
			return this._path;
		}

		protected BaseItem ()
		{
		}
	}
	#endregion

	#region RootItem
	public class RootItem : BaseItem
	{
		public RootItem(string name, FolderBrowserModel owner)
		{
            this.ItemPath = name;
            this.Owner = owner;
		}

		/// <summary>
		/// A root's name is its whole path, unchanged.
		/// </summary>
		public override string Name
		{
            get { return this.ItemPath; }
			set {}
		}
	}

	#endregion

	#region FolderItem
	public class FolderItem : BaseItem
	{
		public override string Name
		{
            get
            {
                // DisplayName wins when set. Otherwise the text after the last backslash is used:
                // "C:\\Data\\Docs" gives "Docs". A path with no backslash is returned whole,
                // because LastIndexOf gives -1 and -1 + 1 = 0.
                if (DisplayName != null)
                    return DisplayName;
                else
                    return this.ItemPath.Substring(ItemPath.LastIndexOf("\\") + 1);
            }
            set { }
		}

        public FolderItem(string name, BaseItem parent, FolderBrowserModel owner)
        {
            this.ItemPath = name;
            this.Parent = parent;
            this.Owner = owner;
			this.IsFile = false;
        }
	}

	#endregion

	#region FileItem
	public class FileItem : BaseItem
	{
        public override string Name
        {
            get
            {
                if (DisplayName != null)
                    return DisplayName;
                else
                    return this.ItemPath.Substring(ItemPath.LastIndexOf("\\") + 1);

            }
            
            set { }
        }

        public FileItem(string name, BaseItem parent, FolderBrowserModel owner)
        {
            this.ItemPath = name;
            this.Parent = parent;
            this.Owner = owner;
			this.IsFile = true;
        }
	}
	#endregion

	public class MyNode : global::TreeView.Controls.Tree.Node
	{
		private bool _checked;

		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Both null and empty text throw ArgumentNullException, so a node never gets blank
				// text through this setter.
				if (string.IsNullOrEmpty(value))
					throw new ArgumentNullException();
				base.Text = value;
			}
		}
		public bool Checked
		{
			get { return _checked; }
			set { _checked = value; }
		}
		public MyNode(string text)
		: base(text)
		{
		}
	}


	#endregion

	#region ExpanderItem

	public class ExpanderItem : FolderItem
	{
        public ExpanderItem(string name, BaseItem parent, FolderBrowserModel owner) : base(name, parent, owner)
		{
		}
		
		/// <summary>
		/// Plain data with no logic in this class: a log file name and a file position to go with
		/// the expander.
		/// </summary>
		public string LogFile { get; set; }
		public long FileSeekPosition { get; set; }
	}

	#endregion

}
