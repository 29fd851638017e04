using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace ListViewControl
{
    /// <summary>
    /// A file list in Details view: the inner ListView fills the control, has check boxes unless a
    /// caller turns them off, and shows a "select all" box in the first column's header. The
    /// check state of every row is kept in Search_Cache under the row's text (the full path), so
    /// a check made on one search page is still known after the rows are replaced by the next.
    /// </summary>
    public class ListViewControl : System.Windows.Forms.UserControl
    {
        public System.Windows.Forms.ListView m_ListViewControl;

        public Dictionary<string, bool> Search_Cache = new Dictionary<string, bool>();

        private bool m_VersionColumn = false;
        private bool m_ChkSelectAll = false;

        public ListViewControl()
        {
            this.m_ListViewControl = new System.Windows.Forms.ListView();
            this.m_ListViewControl.Dock = DockStyle.Fill;
            this.m_ListViewControl.View = View.Details;
            this.m_ListViewControl.CheckBoxes = true;
            this.m_ListViewControl.FullRowSelect = true;
            this.m_ListViewControl.HideSelection = false;
            // Only the header is drawn here; rows keep the default drawing.
            this.m_ListViewControl.OwnerDraw = true;
            this.m_ListViewControl.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.DrawHeader);
            this.m_ListViewControl.DrawItem += delegate(object sender, DrawListViewItemEventArgs e) { e.DrawDefault = true; };
            this.m_ListViewControl.DrawSubItem += delegate(object sender, DrawListViewSubItemEventArgs e) { e.DrawDefault = true; };
            this.m_ListViewControl.ColumnClick += new ColumnClickEventHandler(this.HeaderClick);
            this.m_ListViewControl.ItemChecked += delegate(object sender, ItemCheckedEventArgs e) { Search_Cache[e.Item.Text] = e.Item.Checked; };
            // The list covers the whole control, so handlers wired on the control itself get the
            // list's mouse moves.
            this.m_ListViewControl.MouseMove += delegate(object sender, MouseEventArgs e) { this.OnMouseMove(e); };
            this.Controls.Add(this.m_ListViewControl);
            this.Size = new Size(400, 200);
            SetColumns();
        }

        /// <summary>
        /// false gives the columns Name, Size and Date modified; true puts Version after Name.
        /// </summary>
        public bool VersionColumn
        {
            get { return m_VersionColumn; }
            set
            {
                m_VersionColumn = value;
                SetColumns();
            }
        }

        /// <summary>
        /// State of the header's select-all box. Setting it changes only the box; clicking the box
        /// checks or unchecks every row.
        /// </summary>
        public bool ChkSelectAll
        {
            get { return m_ChkSelectAll; }
            set
            {
                m_ChkSelectAll = value;
                m_ListViewControl.Invalidate();
            }
        }

        private void SetColumns()
        {
            m_ListViewControl.Columns.Clear();
            m_ListViewControl.Columns.Add("Name", 260);
            if (m_VersionColumn)
            {
                m_ListViewControl.Columns.Add("Version", 70);
            }
            m_ListViewControl.Columns.Add("Size", 90);
            m_ListViewControl.Columns.Add("Date modified", 140);
        }

        private void HeaderClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column != 0 || !m_ListViewControl.CheckBoxes)
                return;
            ChkSelectAll = !m_ChkSelectAll;
            m_ListViewControl.BeginUpdate();
            foreach (ListViewItem item in m_ListViewControl.Items)
            {
                item.Checked = m_ChkSelectAll;
            }
            m_ListViewControl.EndUpdate();
        }

        private void DrawHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawBackground();
            Rectangle textBounds = Rectangle.Inflate(e.Bounds, -4, 0);
            if (e.ColumnIndex == 0 && m_ListViewControl.CheckBoxes)
            {
                Size box = CheckBoxRenderer.GetGlyphSize(e.Graphics, CheckBoxState.UncheckedNormal);
                Point at = new Point(e.Bounds.Left + 4, e.Bounds.Top + (e.Bounds.Height - box.Height) / 2);
                CheckBoxRenderer.DrawCheckBox(e.Graphics, at, m_ChkSelectAll ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
                textBounds = new Rectangle(at.X + box.Width + 4, e.Bounds.Top, e.Bounds.Right - at.X - box.Width - 8, e.Bounds.Height);
            }
            TextRenderer.DrawText(e.Graphics, e.Header.Text, e.Font, textBounds, m_ListViewControl.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
