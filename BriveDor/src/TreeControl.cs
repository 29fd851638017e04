using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BriveDor
{
    /// <summary>
    /// Hosts a column tree with a checkbox, state icon, name, size, version and date per row, and
    /// keeps a one-pixel hand-drawn border around it.
    /// </summary>
    public class TreeControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        public TreeView.Controls.Tree.TreeViewAdv m_treeViewAdv;

        private TreeView.Controls.Tree.TreeColumn treeColumn1;
        
        private TreeView.Controls.Tree.TreeColumn treeColumn2;
        private TreeView.Controls.Tree.TreeColumn treeColumn3;
        private TreeView.Controls.Tree.NodeControls.NodeCheckBox nodeCheckBox1;

        private TreeView.Controls.Tree.NodeControls.NodeTextBox _name;
        private TreeView.Controls.Tree.NodeControls.NodeTextBox _size;
        private TreeView.Controls.Tree.NodeControls.NodeTextBox _date;
        private TreeView.Controls.Tree.NodeControls.NodeStateIcon _icon;
        private TreeView.Controls.Tree.TreeColumn treeColumn4;
        private TreeView.Controls.Tree.NodeControls.NodeTextBox _version;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The node controls bind by DataPropertyName, so the model's node objects need IsChecked,
        /// Icon, Name, Size, Version and Date properties; the checkbox, icon and name all share the
        /// Name column.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(BriveDor.TreeControl));
            this.m_treeViewAdv = new TreeView.Controls.Tree.TreeViewAdv();
            this.treeColumn1 = new TreeView.Controls.Tree.TreeColumn();
            this.treeColumn2 = new TreeView.Controls.Tree.TreeColumn();
            this.treeColumn4 = new TreeView.Controls.Tree.TreeColumn();
            this.treeColumn3 = new TreeView.Controls.Tree.TreeColumn();
            this.nodeCheckBox1 = new TreeView.Controls.Tree.NodeControls.NodeCheckBox();
            this._icon = new TreeView.Controls.Tree.NodeControls.NodeStateIcon();
            this._name = new TreeView.Controls.Tree.NodeControls.NodeTextBox();
            this._size = new TreeView.Controls.Tree.NodeControls.NodeTextBox();
            this._version = new TreeView.Controls.Tree.NodeControls.NodeTextBox();
            this._date = new TreeView.Controls.Tree.NodeControls.NodeTextBox();
            this.SuspendLayout();
            // 
            // m_treeViewAdv
            // 
            this.m_treeViewAdv.BackColor = System.Drawing.SystemColors.Window;
            this.m_treeViewAdv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_treeViewAdv.CheckImage = global::BriveDor.Properties.Resources.check;
            this.m_treeViewAdv.Columns.Add(this.treeColumn1);
            this.m_treeViewAdv.Columns.Add(this.treeColumn2);
            this.m_treeViewAdv.Columns.Add(this.treeColumn4);
            this.m_treeViewAdv.Columns.Add(this.treeColumn3);
            this.m_treeViewAdv.DefaultToolTipProvider = null;
            this.m_treeViewAdv.DragDropMarkColor = System.Drawing.Color.Black;
            this.m_treeViewAdv.Font = new System.Drawing.Font(Program.strFontName, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_treeViewAdv.Indent = 24;
            this.m_treeViewAdv.IsSeesionTree = false;
            this.m_treeViewAdv.LineColor = System.Drawing.SystemColors.ControlDark;
            this.m_treeViewAdv.LoadOnDemand = true;
            this.m_treeViewAdv.Location = new System.Drawing.Point(3, 16);
            this.m_treeViewAdv.MinusImage = ((System.Drawing.Bitmap)(resources.GetObject("m_treeViewAdv.MinusImage")));
            this.m_treeViewAdv.Model = null;
            this.m_treeViewAdv.Name = "m_treeViewAdv";
            this.m_treeViewAdv.NodeControls.Add(this.nodeCheckBox1);
            this.m_treeViewAdv.NodeControls.Add(this._icon);
            this.m_treeViewAdv.NodeControls.Add(this._name);
            this.m_treeViewAdv.NodeControls.Add(this._size);
            this.m_treeViewAdv.NodeControls.Add(this._version);
            this.m_treeViewAdv.NodeControls.Add(this._date);
            this.m_treeViewAdv.PlusImage = ((System.Drawing.Bitmap)(resources.GetObject("m_treeViewAdv.PlusImage")));
            this.m_treeViewAdv.RowHeight = 20;
            this.m_treeViewAdv.SelectedNode = null;
            this.m_treeViewAdv.ShowLines = false;
            this.m_treeViewAdv.ShowNodeToolTips = true;
            this.m_treeViewAdv.Size = new System.Drawing.Size(195, 78);
            this.m_treeViewAdv.TabIndex = 2;
            this.m_treeViewAdv.Text = "treeViewAdv1";
            this.m_treeViewAdv.TriCheckImage = global::BriveDor.Properties.Resources.unknown;
            this.m_treeViewAdv.UnCheckImage = global::BriveDor.Properties.Resources.uncheck;
            this.m_treeViewAdv.UseColumns = true;
            // 
            // treeColumn1
            // 
            this.treeColumn1.Header = "Name";
            this.treeColumn1.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumn1.TooltipText = null;
            this.treeColumn1.Width = 500;
            // 
            // treeColumn2
            // 
            this.treeColumn2.Header = "Size";
            this.treeColumn2.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumn2.TooltipText = null;
            this.treeColumn2.Width = 75;
            // 
            // treeColumn4
            // 
            this.treeColumn4.Header = "Version";
            this.treeColumn4.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumn4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.treeColumn4.TooltipText = "File Version";
            // 
            // treeColumn3
            // 
            this.treeColumn3.Header = "Date Modified";
            this.treeColumn3.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumn3.TooltipText = null;
            this.treeColumn3.Width = 200;
            // 
            // nodeCheckBox1
            // 
            this.nodeCheckBox1.DataPropertyName = "IsChecked";
            this.nodeCheckBox1.EditEnabled = true;
            this.nodeCheckBox1.LeftMargin = 0;
            this.nodeCheckBox1.ParentColumn = this.treeColumn1;
            // 
            // _icon
            // 
            this._icon.DataPropertyName = "Icon";
            this._icon.LeftMargin = 1;
            this._icon.ParentColumn = this.treeColumn1;
            this._icon.ScaleMode = TreeView.Controls.Tree.ImageScaleMode.Clip;
            // 
            // _name
            // 
            this._name.DataPropertyName = "Name";
            this._name.IncrementalSearchEnabled = true;
            this._name.LeftMargin = 3;
            this._name.ParentColumn = this.treeColumn1;
            // 
            // _size
            // 
            this._size.DataPropertyName = "Size";
            this._size.IncrementalSearchEnabled = true;
            this._size.LeftMargin = 3;
            this._size.ParentColumn = this.treeColumn2;
            // 
            // _version
            // 
            this._version.DataPropertyName = "Version";
            this._version.IncrementalSearchEnabled = true;
            this._version.LeftMargin = 3;
            this._version.ParentColumn = this.treeColumn4;
            // 
            // _date
            // 
            this._date.DataPropertyName = "Date";
            this._date.IncrementalSearchEnabled = true;
            this._date.LeftMargin = 3;
            this._date.ParentColumn = this.treeColumn3;
            // 
            // TreeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_treeViewAdv);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(Program.strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "TreeControl";
            this.Size = new System.Drawing.Size(221, 114);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TreeControl_Paint);
            this.Resize += new System.EventHandler(this.TreeControl_Resize);
            this.ResumeLayout(false);

        }

        public TreeControl()
        {
            InitializeComponent();
            // The tree is inset by one pixel on every side, leaving the margin that
            // TreeControl_Paint draws the border into.
            m_treeViewAdv.Size = new System.Drawing.Size(this.Width - 2, this.Height - 2);
            m_treeViewAdv.Location = new System.Drawing.Point(1, 1);
        }

        public void ResizeColumns(int ParentWidth)
        {
            // Only the Name column is resized; integer division truncates each term, e.g. a width
            // of 700 gives 350 + 100 + 55 = 505.
            m_treeViewAdv.Columns[0].Width = ParentWidth / 2 + ParentWidth / 7 + 55;
        }

        private void TreeControl_Paint(object sender, PaintEventArgs e)
        {
            // The tree is re-fitted on every paint, so the border drawn below always follows its
            // current bounds.
            m_treeViewAdv.Size = new System.Drawing.Size(this.Width - 2, this.Height - 2);
            System.Drawing.Rectangle r = m_treeViewAdv.Bounds;
            // Dark gray top and left edges with light bottom and right edges give the frame a
            // sunken look.
            e.Graphics.DrawLine(new System.Drawing.Pen(Color.FromArgb(255, 143, 143, 143)), r.X - 2, r.Y - 1, r.Right - 1, r.Y - 1);
            e.Graphics.DrawLine(new System.Drawing.Pen(Color.FromArgb(255, 143, 143, 143)), r.X - 1, r.Y, r.X - 1, r.Bottom);
            e.Graphics.DrawLine(new System.Drawing.Pen(Color.FromArgb(255, 242, 240, 228)), r.Left, r.Bottom, r.Right, r.Bottom);
            e.Graphics.DrawLine(new System.Drawing.Pen(Color.FromArgb(255, 242, 240, 228)), r.Right, r.Top, r.Right, r.Bottom);
        }


        private void TreeControl_Resize(object sender, EventArgs e)
        {
            // The handler is wired to this control's own Resize event, so the sender is this
            // control.
            ResizeColumns((sender as System.Windows.Forms.Control).Width);
        }
    }
}
