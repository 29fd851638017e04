using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TreeView.Controls.Tree.NodeControls;

namespace TreeView.Controls.Tree
{
    /// <summary>
    /// Layout, painting, scrolling and tool tips of TreeViewAdv.
    /// </summary>
    public partial class TreeViewAdv
    {
        /// <summary>
        /// Rows are rebuilt only when _rowsDirty is set; any change to which nodes are expanded
        /// must go through MarkDirty or FullUpdate, or rows and scroll range go stale.
        /// </summary>
        private readonly List<TreeNodeAdv> _rows = new List<TreeNodeAdv>();
        private bool _rowsDirty = true;
        private bool _barsDirty = true;
        private VScrollBar _vScroll;
        private HScrollBar _hScroll;
        private ToolTip _toolTip;
        private string _toolTipText;

        /// <summary>The visible nodes, top to bottom.</summary>
        internal List<TreeNodeAdv> Rows
        {
            get
            {
                // The list is reused in place, so callers holding the returned list see it refill
                // on the next rebuild.
                if (_rowsDirty)
                {
                    _rows.Clear();
                    AddRows(_root);
                    _rowsDirty = false;
                }
                return _rows;
            }
        }

        /// <summary>
        /// Depth first, parent before its children; the root itself is never a row, and children of
        /// collapsed nodes are skipped.
        /// </summary>
        private void AddRows(TreeNodeAdv node)
        {
            foreach (TreeNodeAdv child in node.Nodes)
            {
                _rows.Add(child);
                if (child.IsExpanded)
                    AddRows(child);
            }
        }

        private int HeaderHeight
        {
            // Font height plus 8 pixels of padding when columns are on, else no header at all.
            get { return UseColumns ? Font.Height + 8 : 0; }
        }

        private int FirstRow
        {
            // One scroll unit is one row, so the scroll value is the index of the top row shown.
            get { return _vScroll.Value; }
        }

        private void MarkDirty()
        {
            _rowsDirty = true;
            _barsDirty = true;
        }

        /// <summary>Relayout and repaint; safe from any thread (the paint does the layout).</summary>
        internal void FullUpdate()
        {
            // Marked dirty even before the handle exists, so the first paint lays out from
            // scratch.
            MarkDirty();
            if (!IsHandleCreated)
                return;
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
        }

        internal bool IsShown(NodeControl control)
        {
            return !UseColumns || control.ParentColumn == null || Columns.Contains(control.ParentColumn);
        }

        /// <summary>
        /// The node controls of a row at height y, with their bounds: per column, the controls
        /// whose ParentColumn it is; the first column starts with the indent and the expander.
        /// </summary>
        private IEnumerable<NodeControlInfo> GetNodeControls(TreeNodeAdv node, int y)
        {
            int left = -_hScroll.Value;
            int count = UseColumns ? Columns.Count : 1;
            for (int c = 0; c < count; c++)
            {
                TreeColumn column = UseColumns ? Columns[c] : null;
                // Without columns there is one unbounded column; int.MaxValue / 2 keeps right - x
                // from overflowing when x is negative after horizontal scrolling.
                int right = UseColumns ? left + column.Width : int.MaxValue / 2;
                int x = left;
                if (c == 0)
                {
                    // A node at Level 1 starts at the column's left edge; each further level adds
                    // one Indent.
                    x += (node.Level - 1) * Indent;
                    // The expander is yielded for every node, leaves included;
                    // GetNodeControlInfoAt ignores it where the node cannot expand.
                    yield return new NodeControlInfo(_plusMinus, new Rectangle(x, y, NodePlusMinus.Width, RowHeight), node);
                    x += NodePlusMinus.Width;
                }
                foreach (NodeControl control in NodeControls)
                {
                    // Controls without a ParentColumn go into the first column.
                    if (UseColumns && control.ParentColumn != column && !(c == 0 && control.ParentColumn == null))
                        continue;
                    x += control.LeftMargin;
                    int width = control.MeasureWidth(node);
                    // A control starting past the column's edge is dropped, one crossing it is cut
                    // to the space left.
                    if (x < right)
                        yield return new NodeControlInfo(control, new Rectangle(x, y, Math.Min(width, right - x), RowHeight), node);
                    // x moves by the full measured width even when the control was cut.
                    x += width;
                }
                left = right;
            }
        }

        public NodeControlInfo GetNodeControlInfoAt(Point point)
        {
            if (point.Y < HeaderHeight)
                return new NodeControlInfo();
            // Row under the point, e.g. header 16, RowHeight 20, FirstRow 5, Y 57: 5 + 41 / 20 =
            // row 7.
            int row = FirstRow + (point.Y - HeaderHeight) / RowHeight;
            if (row < 0 || row >= Rows.Count)
                return new NodeControlInfo();
            TreeNodeAdv node = Rows[row];
            int y = HeaderHeight + (row - FirstRow) * RowHeight;
            foreach (NodeControlInfo info in GetNodeControls(node, y))
                if (info.Bounds.Contains(point) && !(info.Control == _plusMinus && !node.CanExpand))
                    return info;
            // A hit on a row but outside every control still reports the node, with no control.
            return new NodeControlInfo(null, Rectangle.Empty, node);
        }

        private void InitScrollBars()
        {
            _vScroll = new VScrollBar { Visible = false, TabStop = false };
            _hScroll = new HScrollBar { Visible = false, TabStop = false };
            _vScroll.ValueChanged += (s, e) => Invalidate();
            _hScroll.ValueChanged += (s, e) => Invalidate();
            Controls.Add(_vScroll);
            Controls.Add(_hScroll);
        }

        private void UpdateScrollBars()
        {
            _barsDirty = false;
            // Without columns the content width is 0, so no horizontal bar is ever shown.
            int contentWidth = UseColumns ? Columns.Sum(c => c.Width) : 0;
            int vw = SystemInformation.VerticalScrollBarWidth, hh = SystemInformation.HorizontalScrollBarHeight;
            // Horizontal need is decided first so the vertical test can subtract its height; a
            // vertical bar then narrows the view, so the horizontal test is redone.
            bool h = contentWidth > ClientSize.Width;
            bool v = Rows.Count * RowHeight > ClientSize.Height - HeaderHeight - (h ? hh : 0);
            if (v && !h)
                h = contentWidth > ClientSize.Width - vw;
            // At least one row, so LargeChange stays valid on a very small client; e.g. 200 high,
            // header 16, no horizontal bar, rows 20: 9 rows.
            int rowsShown = Math.Max(1, (ClientSize.Height - HeaderHeight - (h ? hh : 0)) / RowHeight);
            int viewWidth = Math.Max(1, ClientSize.Width - (v ? vw : 0));

            _vScroll.Maximum = Math.Max(0, Rows.Count - 1);
            _vScroll.LargeChange = rowsShown;
            // The largest reachable value is Maximum - LargeChange + 1, i.e. Rows.Count -
            // rowsShown, so the last page stays full; a hidden bar resets to the top.
            _vScroll.Value = v ? Math.Min(_vScroll.Value, Math.Max(0, Rows.Count - rowsShown)) : 0;
            _vScroll.Bounds = new Rectangle(ClientSize.Width - vw, 0, vw, Math.Max(0, ClientSize.Height - (h ? hh : 0)));
            _vScroll.Visible = v;

            _hScroll.Maximum = Math.Max(0, contentWidth - 1);
            _hScroll.LargeChange = viewWidth;
            _hScroll.Value = h ? Math.Min(_hScroll.Value, Math.Max(0, contentWidth - viewWidth)) : 0;
            // The horizontal bar is only viewWidth wide, leaving the corner under the vertical bar
            // free.
            _hScroll.Bounds = new Rectangle(0, ClientSize.Height - hh, viewWidth, hh);
            _hScroll.Visible = h;
        }

        private void EnsureVisible(TreeNodeAdv node)
        {
            // Bars are brought up to date first, so LargeChange matches the current size.
            if (_barsDirty)
                UpdateScrollBars();
            int row = Rows.IndexOf(node);
            // Nothing to do for a node with a collapsed ancestor, or when all rows fit.
            if (row < 0 || !_vScroll.Visible)
                return;
            if (row < FirstRow)
                _vScroll.Value = row;
            else if (row >= FirstRow + _vScroll.LargeChange)
                _vScroll.Value = row - _vScroll.LargeChange + 1;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // A resize changes only the bars, not which nodes are rows.
            _barsDirty = true;
            base.OnSizeChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            // Header height follows the font, so layout and bars are redone.
            FullUpdate();
            base.OnFontChanged(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (_vScroll.Visible)
            {
                int max = _vScroll.Maximum - _vScroll.LargeChange + 1;
                // One wheel notch of 120 moves 3 rows; scrolling up gives a positive delta, hence
                // the subtraction, clamped to the reachable range.
                _vScroll.Value = Math.Max(0, Math.Min(max, _vScroll.Value - e.Delta / 40));
            }
            base.OnMouseWheel(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_barsDirty)
                UpdateScrollBars();
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int y = HeaderHeight;
            for (int row = FirstRow; row < Rows.Count && y < ClientSize.Height; row++, y += RowHeight)
            {
                TreeNodeAdv node = Rows[row];
                if (node == _selectedNode)
                    g.FillRectangle(Focused ? SystemBrushes.Highlight : SystemBrushes.Control, 0, y, ClientSize.Width, RowHeight);
                foreach (NodeControlInfo info in GetNodeControls(node, y))
                {
                    // Each control is clipped to its bounds so a cut control does not paint over
                    // its neighbour.
                    g.SetClip(info.Bounds);
                    info.Control.Draw(node, g, info.Bounds);
                }
                g.ResetClip();
            }
            if (UseColumns)
                DrawHeader(g);
            if (BorderStyle != BorderStyle.None)
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        private void DrawHeader(Graphics g)
        {
            // Same horizontal offset as the cells, so headers stay over their columns.
            int x = -_hScroll.Value;
            g.FillRectangle(SystemBrushes.Control, 0, 0, ClientSize.Width, HeaderHeight);
            foreach (TreeColumn column in Columns)
            {
                Rectangle r = new Rectangle(x, 0, column.Width, HeaderHeight);
                ControlPaint.DrawBorder3D(g, r, Border3DStyle.Etched);
                TextFormatFlags align = column.TextAlign == HorizontalAlignment.Right ? TextFormatFlags.Right
                    : column.TextAlign == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
                // NoPrefix shows '&' in a header as is, instead of as a mnemonic underline.
                TextRenderer.DrawText(g, column.Header, Font, Rectangle.Inflate(r, -4, 0), SystemColors.ControlText,
                    align | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
                x += column.Width;
            }
        }

        /// <summary>
        /// Header: the column's TooltipText. Row: the tool tip provider's text, else the full
        /// text of a cut NodeTextBox.
        /// </summary>
        private void UpdateToolTip(Point point, NodeControlInfo info)
        {
            if (!ShowNodeToolTips)
                return;
            string text = null;
            if (point.Y < HeaderHeight)
            {
                int x = -_hScroll.Value;
                foreach (TreeColumn column in Columns)
                {
                    // The header cell is found with the same offsets as DrawHeader.
                    if (point.X >= x && point.X < x + column.Width)
                        text = column.TooltipText;
                    x += column.Width;
                }
            }
            else if (info.Control != null && DefaultToolTipProvider != null)
                text = DefaultToolTipProvider.GetToolTip(info.Node, info.Control);
            else if (info.Control is NodeTextBox && info.Control.MeasureWidth(info.Node) > info.Bounds.Width)
                text = ((NodeTextBox)info.Control).GetText(info.Node);
            // Unchanged text leaves the tool tip alone, so repeated calls over one cell do not set
            // it again.
            if (text == _toolTipText)
                return;
            _toolTipText = text;
            // Created on first use only; disposed in Dispose.
            if (_toolTip == null)
                _toolTip = new ToolTip();
            _toolTip.SetToolTip(this, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _toolTip != null)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
