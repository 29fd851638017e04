/*
 * Lets the user pick a local folder as a destination from a tree rooted at "My Local", and hands
 * the chosen path to the open Main_UI form. The constructor trims the embedded tree control down
 * to one column, attaches the handlers, and binds a sorted FolderBrowserModel whose cache
 * RefreshRestoreDest clears for the selected subtree before rereading it. A mouse-down on the tree
 * stores the node text in strSelectedPath. The Select button then runs CheckForPermission and
 * writes the path into Main_UI and into RestoreDestination.txt. SetWindowType should be called
 * before showing, since m_IsRestore and the "do not prompt" checkbox depend on it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices; 

using TreeView.Controls.Tree;

namespace BriveDor
{
    public partial class LocalBrowse : Form
    {
        /// <summary>
        /// Sends a message to a window.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Used together with SendMessage in LocalBrowse_MouseDown: the mouse capture is released
        /// first, so the sent non-client button-down is handled as a press on a caption and the
        /// borderless form can be dragged.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// To drag the window.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;

        /// <summary>
        /// Caption hit-test value.
        /// </summary>
        public const int HT_CAPTION = 0x2;
        /// <summary>
        /// Holds the text of the last tree node picked with the mouse, and is cleared when the root
        /// is clicked. An empty value means nothing is chosen. A one-letter value is a drive and
        /// becomes "X:\" before use, for example "D" gives "D:\".
        /// </summary>
        public string strSelectedPath = "";
        /// <summary>
        /// Same object as TreeView_Local.m_treeViewAdv, stored after the constructor trims its
        /// columns. NodeMouseClick, the create-folder key handler and the handlers attached in the
        /// constructor all work through it.
        /// </summary>
        private TreeView.Controls.Tree.TreeViewAdv _treeView_LocalBrwoseFolder;
        /// <summary>
        /// Resource values read in the constructor. IBCOMMON names a subfolder under the user's log
        /// path, and IBWINIDRIVEINI and IBACKUPIDRIVE are passed to WriteUserProfile by
        /// chkRestoreDest_Click.
        /// </summary>
        private String IBWINSERVERINI = "";
        private String IBWINIDRIVEINI = "";
        private String IBACKUPIDRIVE = "";
        private String IBCOMMON = "";
        public LocalBrowse()
        {
            // Must run first: every control used below, such as lbl_Permission, chkRestoreDest and
            // TreeView_Local, is created here.
            InitializeComponent();
            IBWINSERVERINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            IBACKUPIDRIVE = obrovex.ResourceDictionary.Resources.GetResource("IBACKUPIDRIVE");
            IBCOMMON = obrovex.ResourceDictionary.Resources.GetResource("IBCOMMON");
            // The checkbox takes the permission label's place. The handlers show one of the two
            // and hide the other, so they never overlap on screen.
            chkRestoreDest.Location = lbl_Permission.Location;
            GlobalOperation objGlobal = new GlobalOperation();
            // Set here so that every catch block can log through objUtil. Several handlers later
            // replace it with a new instance built from GlobalOperation or UserDetails paths.
            objUtil = new obrovex.Util(objGlobal.sLogPath, objGlobal.sEXEPath);

            // The form draws its own background and border in OnPaintBackground. Double buffering
            // with AllPaintingInWmPaint paints the gradient in one pass without flicker, and
            // ResizeRedraw repaints the whole form on resize.
            this.FormBorderStyle = FormBorderStyle.None;
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            // The order of removal matters because indexes shift after each RemoveAt. With columns
            // [A,B,C,D]: RemoveAt(2) gives [A,B,D], RemoveAt(1) gives [A,D], and RemoveAt(1) gives
            // [A]. The control therefore needs at least four columns or these calls throw.
            TreeView_Local.m_treeViewAdv.Columns.RemoveAt(2);
            TreeView_Local.m_treeViewAdv.Columns.RemoveAt(1);
            TreeView_Local.m_treeViewAdv.Columns.RemoveAt(1);
            // The single column left is widened to 600 pixels, wider than the 485-pixel tree, so
            // long folder paths are not cut short.
            TreeView_Local.m_treeViewAdv.Columns[0].Width = 600;
            _treeView_LocalBrwoseFolder = TreeView_Local.m_treeViewAdv;
            // Drops the tree's first node control, so it is not drawn for any node.
            TreeView_Local.m_treeViewAdv.NodeControls.RemoveAt(0);
            // The handlers go on the inner TreeViewAdv rather than on the TreeControl wrapper,
            // since the mouse and node events come from that inner view.
            _treeView_LocalBrwoseFolder.MouseClick += new MouseEventHandler(_treeView_MouseClick1);
            _treeView_LocalBrwoseFolder.Expanded += new EventHandler<TreeViewAdvEventArgs>(_treeView_Expanded);
            _treeView_LocalBrwoseFolder.MouseDown += new MouseEventHandler(_treeView_MouseDown);
            _treeView_LocalBrwoseFolder.NodeCheck += new EventHandler<TreeNodeAdvMouseEventArgs>(NodeCheck);
            _treeView_LocalBrwoseFolder.NodeMouseClick += new EventHandler<TreeNodeAdvMouseEventArgs>(NodeMouseClick);

            // The model is kept in m_FBModel so that RefreshRestoreDest can reach its _cache.
            // Wrapping it in SortedTreeModel makes the children of every node appear sorted.
            m_FBModel = new FolderBrowserModel("LocalBrowse");
            _treeView_LocalBrwoseFolder.Model = new SortedTreeModel(m_FBModel);

            EnumCriticalDatasetTmp = new List<string>();

        }
        /// <summary>
        /// Matching ignores case and surrounding spaces. Any value other than "restore" or "browse"
        /// leaves the mode, the button text and the checkbox as they were, and m_IsRestore stays
        /// false until one of the two is passed.
        /// </summary>
        public void SetWindowType(string windowtype)
            { //' Windowtype is restore in restore module, but in backup module it is browse.
                                                                 //' To show the label accordingly.
            if (windowtype.ToLower().Trim() == "restore")
            {
                lbl_Permission.Hide();
                m_IsRestore = true;
                btnSelect.Text = "Restore";
                // Restore mode always starts with the checkbox unchecked and visible. The
                // permission label is hidden because both controls sit in the same place.
                chkRestoreDest.CheckState = CheckState.Unchecked;
                chkRestoreDest.Show();
                // Update repaints the invalidated areas at once, so the new button text and
                // checkbox state appear without waiting for the message loop.
                this.Update();
            }
            else if (windowtype.ToLower().Trim() == "browse")
            {
                m_IsRestore = false;
                btnSelect.Text = "Select";
                chkRestoreDest.Hide();
                this.Update();
            }

        }

        private void _treeView_MouseClick1(object sender, MouseEventArgs e)
        {
            try
            {
                TreeViewAdv tv = (sender as TreeViewAdv);
                if (e.Button == MouseButtons.Right)
                {
                    // Make Right click to get the node control info at the specified information
                    TreeNodeAdv nodeTemp1 = (sender as TreeViewAdv).GetNodeControlInfoAt(e.Location).Node;
                }

                return;
            }
            catch (Exception Ex)
            {

                // Failures while locating the clicked node are only logged; the click has no other
                // effect.
                objUtil.Write_Trace("Error in LocalBrowse._treeView_MouseClick1: " + Ex.Message);
                return;
            } 
        }


        /// <summary>
        /// Sets the check state of a node's children when it expands, based on TVControl's
        /// EnumBkupSet and EnumBkupSetTmp path lists. A checked node checks every child. Otherwise
        /// each child is checked if its path is in either list, or it is compared by path prefix
        /// against the list entries to become Checked or Indeterminate. A parent that is Unchecked
        /// blocks these changes unless it is "My Local".
        /// </summary>
        private void _treeView_Expanded(object sender, TreeViewAdvEventArgs e)
        {
            try
            {
                // The node's Tag carries its BaseItem. A node without one is left alone.
                BaseItem baseItem = (BaseItem)e.Node.Tag;

                if (baseItem == null)
                {
                    return;
                }

                if (baseItem.IsChecked == CheckState.Checked)  //Parent is checked , child also checked.
                {
                    // A checked parent checks every child, whatever the two lists contain.
                    for (int i = 0; i < e.Node.Children.Count; i++)
                    {
                        BaseItem cchildnode = (BaseItem)e.Node.Children[i].Tag;

                        cchildnode.IsChecked = CheckState.Checked;
                    }
                }
                else if (baseItem.IsChecked == CheckState.Unchecked ||
                    baseItem.IsChecked == CheckState.Indeterminate)
                {
                    // Without TVControl there are no lists to compare against, so children of an
                    // unchecked or partial node keep their current state.
                    if (TVControl != null)
                        for (int i = 0; i < e.Node.Children.Count; i++)
                        {
                            BaseItem cchildnode = (BaseItem)e.Node.Children[i].Tag;

                            if (TVControl.EnumBkupSet.Contains(cchildnode.ItemPath) ||
                                TVControl.EnumBkupSetTmp.Contains(cchildnode.ItemPath))
                            {
                                // The child is checked only when its parent is not Unchecked or is
                                // the "My Local" root. Otherwise its list entry is still consumed
                                // below.
                                if (cchildnode.Parent.IsChecked != CheckState.Unchecked ||
                                    cchildnode.Parent.ToString() == "My Local")
                                {
                                    ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                    // TVControl.ParentCheck runs after the child is marked, and
                                    // the path is added to EnumBkupSet only if it is missing, so
                                    // the list gets no duplicates.
                                    TVControl.ParentCheck(e.Node.Children[i]);
                                    if (!TVControl.EnumBkupSet.Contains(cchildnode.ItemPath))
                                        TVControl.EnumBkupSet.Add(cchildnode.ItemPath);
                                }
                                // The temporary entry is removed whether or not the child was
                                // checked, so a later expansion no longer finds it in
                                // EnumBkupSetTmp.
                                TVControl.EnumBkupSetTmp.Remove(cchildnode.ItemPath);

                            }
                            else
                            {
                                //' Checking for Parent , if it is partially selected / Checked. 

                                string sParentPath = "";
                                // Builds the path prefix used for comparison. "C:\Users" gives
                                // "C:\Users\", and a bare drive letter "C" gives "C:\". The
                                // trailing separator keeps "C:\Users" from matching an entry such
                                // as "C:\Users2".
                                if (cchildnode.ToString().Length > 1)
                                {
                                    sParentPath = cchildnode.ToString() + @"\";
                                }
                                else
                                {
                                    sParentPath = cchildnode.ToString() + @":\";
                                }
                                foreach (string ParentPath in TVControl.EnumBkupSet)
                                {
                                    // IndexOf finds the prefix anywhere in the entry. With child
                                    // "C:\Users", the entry "C:\Users\me\Docs" marks it
                                    // Indeterminate, while the entry "C:\Users\" passes this test
                                    // and then the equality test below, ending Checked. Later
                                    // entries overwrite earlier results, so the last matching
                                    // entry in list order decides the state.
                                    if (ParentPath.IndexOf(sParentPath) >= 0)
                                    { // Parent is the actual Parent  , 

                                        // Children of the "My Local" root are always updated.
                                        // Deeper children are updated only when their parent is
                                        // Checked or Indeterminate.
                                        if (cchildnode.Parent.ToString() == "My Local")
                                        {
                                            ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Indeterminate;
                                        }
                                        else if (cchildnode.Parent.ToString() != "My Local" &&
                                            cchildnode.Parent.IsChecked != CheckState.Unchecked)
                                        {
                                            ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Indeterminate;
                                        }
                                    }
                                    if (ParentPath == sParentPath)
                                    {
                                        if (cchildnode.Parent.ToString() == "My Local")
                                        {
                                            ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                        }
                                        else if (cchildnode.Parent.ToString() != "My Local" &&
                                            cchildnode.Parent.IsChecked != CheckState.Unchecked)
                                        {
                                            ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                        }
                                    }
                                }

                                //' Checking for Parent In Tmp Array , if it is partially selected / Checked. 
                                foreach (string ParentPath in TVControl.EnumBkupSetTmp)
                                {

                                    // For the temporary list, an exact match checks the child. A
                                    // deeper entry only sets Indeterminate when the child is not
                                    // already Checked, so a Checked state from either list is
                                    // never lowered here.
                                    if (ParentPath == sParentPath)
                                    {
                                        if (cchildnode.Parent.ToString() == "My Local")
                                        {
                                            ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                        }
                                        else if (cchildnode.Parent.ToString() != "My Local" &&
                                            cchildnode.Parent.IsChecked != CheckState.Unchecked)
                                        {
                                            ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Checked;
                                        }
                                    }
                                    else if (ParentPath.IndexOf(sParentPath) >= 0 &&
                                        ((BaseItem)e.Node.Children[i].Tag).IsChecked != CheckState.Checked)
                                    { // Parent is the actual Parent  , 
                                        if (cchildnode.Parent.ToString() == "My Local")
                                        {
                                            ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Indeterminate;
                                        }
                                        else if (cchildnode.Parent.ToString() != "My Local" &&
                                            cchildnode.Parent.IsChecked != CheckState.Unchecked)
                                        {
                                            ((BaseItem)e.Node.Children[i].Tag).IsChecked = CheckState.Indeterminate;
                                        }
                                    }
                                }
                            }


                        }
                }

            }
            catch (Exception Ex)
            {
                // Any exception, such as a child without a BaseItem tag, stops the pass for the
                // rest of the children and is only logged.
                objUtil.Write_Trace("Error in LocalBrowse._treeView_Expanded: " + Ex.Message);
            }

        }

        /// <summary>
        /// Runs on every mouse-down in the tree. It clears the previous message, then records the
        /// selected node's text as the candidate path. A left click on the root is the only case
        /// that is rejected: it clears the path and shows an error.
        /// </summary>
        private void _treeView_MouseDown(object sender, MouseEventArgs e)
        {
            TreeViewAdv tv = (sender as TreeViewAdv);
            try
            {
                lbl_Permission.Hide();
                // The checkbox comes back only in restore mode. In browse mode SetWindowType keeps
                // it hidden.
                if (m_IsRestore) chkRestoreDest.Show();
                if ((tv as TreeViewAdv).SelectedNode == null)
                    return;
                //Root cannot be selected, error msg
                if ((tv as TreeViewAdv).SelectedNode.ToString().Trim() == "My Local" &&
                   e.Button == MouseButtons.Left)
                {

                    // Reuses the permission label as a general message line. The checkbox is
                    // hidden because it occupies the same spot.
                    lbl_Permission.Text = "Root cannot be selected.";
                    lbl_Permission.Show();
                    chkRestoreDest.Hide();
                    this.strSelectedPath = "";
                }
                else
                {
                    strSelectedPath = (tv as TreeViewAdv).SelectedNode.ToString();
                }
            }
            catch (Exception Ex)
            {

                objUtil.Write_Trace("Error in LocalBrowse._treeView_MouseDown: " + Ex.Message);
            }
        }

        /// <summary>
        /// Repaints the whole form after a node's check state changes, so the custom background and
        /// the tree redraw together.
        /// </summary>
        private void NodeCheck(object sender, TreeNodeAdvMouseEventArgs e)
        {
            try
            {
                this.Refresh();
            }
            catch (Exception Ex)
            {

                objUtil.Write_Trace("Error in LocalBrowse.NodeCheck: " + Ex.Message);
            }
        }

        /// <summary>
        /// When the clicked node's text contains the user's Desktop or Documents folder path,
        /// TVControl.UncheckColTree is applied to the third child of the root's first child. This
        /// index-based lookup needs at least three children there; otherwise the exception is only
        /// logged.
        /// </summary>
        private void NodeMouseClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            try
            {
                string sDesktopPath= Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                if(e.Node.ToString().Contains(Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop)) ||
                    e.Node.ToString().Contains(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)))
                {
                    string sMyDoc = _treeView_LocalBrwoseFolder.Root.Children[0].Children[2].ToString();
                    TreeNodeAdv nodeRoot = _treeView_LocalBrwoseFolder.Root.Children[0].Children[2];
                    BaseItem rootNodeItem = (BaseItem)nodeRoot.Tag;
                    TVControl.UncheckColTree(nodeRoot);
                }
            }
            catch (Exception Ex)
            {

                objUtil.Write_Trace("Error in LocalBrowse.NodeMouseClick: " + Ex.Message);
            }
        }

        /// <summary>
        /// The bounds are shrunk by the pen width rounded up, so the stroke stays inside them. Four
        /// corner arcs with squares CornerRadius pixels on a side are closed into one path, which
        /// is filled and then outlined. The caller's pen gets round caps as a side effect.
        /// </summary>
        private void DrawRoundedRectangle(System.Drawing.Graphics gfx, Rectangle Bounds, int CornerRadius, System.Drawing.Pen DrawPen, System.Drawing.Color FillColor)
        {
            try
            {
                int strokeOffset = Convert.ToInt32(Math.Ceiling(DrawPen.Width));
                // Example with a 1-pixel pen: the rectangle (-1,-1,W+1,H+1) from OnPaintBackground
                // becomes (0,0,W-1,H-1), so the outline lands on the form's outermost pixels.
                Bounds = Rectangle.Inflate(Bounds, -strokeOffset, -strokeOffset);
                DrawPen.StartCap = DrawPen.EndCap = LineCap.Round;
                System.Drawing.Drawing2D.GraphicsPath gfxPath = new System.Drawing.Drawing2D.GraphicsPath();
                gfxPath.AddArc(Bounds.X, Bounds.Y, CornerRadius, CornerRadius, 180, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y, CornerRadius, CornerRadius, 270, 90);
                gfxPath.AddArc(Bounds.X + Bounds.Width - CornerRadius, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
                gfxPath.AddArc(Bounds.X, Bounds.Y + Bounds.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
                gfxPath.CloseAllFigures();
                // The fill is drawn before the outline so the outline is not covered by it. A
                // transparent fill leaves the gradient underneath visible.
                gfx.FillPath(new System.Drawing.SolidBrush(FillColor), gfxPath);
                gfx.DrawPath(DrawPen, gfxPath);
            }
            catch (Exception Ex)
            {

                objUtil.Write_Trace("Error in LocalBrowse.DrawRoundedRectangle: " + Ex.Message);
            } 
        }

        /// <summary>
        /// Paints a vertical gradient from near-white to light blue over the client area. It then
        /// draws a one-pixel border around the form and a filled 6-pixel band starting at y=60
        /// under the title. The local objUtil shadows the field, so logging here does not depend on
        /// constructor state.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            obrovex.Util objUtil = new obrovex.Util(UserDetails.GetUserDetailsObj().sLogPath, UserDetails.GetUserDetailsObj().sEXEPath);

            try
            {
                Rectangle bounds = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
                Rectangle bottomStroke = new Rectangle(0, this.Height - 1, this.Width, 1);
                Rectangle leftStroke = new Rectangle(0, 0, 1, this.Height);
                Rectangle topStroke = new Rectangle(0, 0, this.Width, 1);
                Rectangle rightStroke = new Rectangle(this.Width - 1, 0, 1, this.Height);

                // LinearGradientBrush rejects an empty rectangle, so the gradient is skipped when
                // the client area has no size. The border is still drawn.
                if (bounds.Width > 0 && bounds.Height > 0)
                {

                    System.Drawing.Drawing2D.LinearGradientBrush gfxBackground = new System.Drawing.Drawing2D.LinearGradientBrush(bounds,
                    System.Drawing.Color.FromArgb(255, 251, 253, 254),
                    System.Drawing.Color.FromArgb(255, 210, 226, 238),

                    System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(gfxBackground, bounds);
                }
                System.Drawing.Graphics gfx = e.Graphics;
                Rectangle borderRect = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
                System.Drawing.Pen borderPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(120, 150, 166));
                System.Drawing.Graphics formGfx = this.CreateGraphics();
                DrawRoundedRectangle(gfx, borderRect, 1, borderPen, Color.Transparent);
                // The band rectangle (-1,60,W+1,6) is shrunk by the 1-pixel pen to (0,61,W-1,4),
                // and its fill and outline share one color so it reads as a solid bar.
                borderRect = new Rectangle(-1, 60, this.Width + 1, 6);
                borderPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(146, 192, 222));
                DrawRoundedRectangle(gfx, borderRect, 1, borderPen, Color.FromArgb(146, 192, 222));
                borderPen.Dispose();
                formGfx.Dispose();

            }
            catch (Exception Ex)
            {

                objUtil.Write_Trace("Error in LocalBrowse.OnPaintBackground: " + Ex.Message);
            }
        }

        /// <summary>
        /// The btnClose_* handlers are wired to btnSelect in the designer. Each one only swaps the
        /// button's image for its pressed, hover or normal state.
        /// </summary>
        private void btnClose_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                btnSelect.Image = global::BriveDor.Properties.Resources.ide_btn_small_clk;
            }
            catch (Exception Ex)
            {

                objUtil.Write_Trace("Error in LocalBrowse.btnClose_MouseDown: " + Ex.Message);
            } 
        }

        /// <summary>
        /// Runs the Select action. The image is reset first, so the pressed look clears even when
        /// the method returns early. Only a left release acts. An empty path gets a prompt, and a
        /// path without write access gets an error. A valid path is shown in Main_UI and saved,
        /// then the form returns DialogResult.Yes.
        /// </summary>
        private void btnClose_MouseUp(object sender, MouseEventArgs e)
        {
            objUtil = new obrovex.Util(UserDetails.GetUserDetailsObj().sLogPath, UserDetails.GetUserDetailsObj().sEXEPath);
            try
            {
                btnSelect.Image = global::BriveDor.Properties.Resources.ide_btn_small_nor;

                if (e.Button != MouseButtons.Left)
                    return;

                if (strSelectedPath != "")
                {
                    // CheckForPermission may rewrite strSelectedPath: a one-letter drive becomes
                    // "X:\" before the write test.
                    if (!CheckForPermission())
                    {
                        lbl_Permission.Text = "Write permission is denied for this location.";
                        lbl_Permission.Show();
                        chkRestoreDest.Hide();
                        return;
                    }

                    Main_UI objRefUIForm = (Main_UI)Application.OpenForms["Main_UI"] as Main_UI;
                    if (objRefUIForm != null)
                    {
                        // Turns a one-letter drive into its root, for example "E" becomes "E:\",
                        // if the value still has a single character at this point.
                        if (strSelectedPath.Length == 1)
                        {
                            strSelectedPath = strSelectedPath + @":\";
                        }

                        objRefUIForm.txtbox_RestoreDestination.Text = strSelectedPath;
                    }
                    // The chosen path is saved as Unicode text in RestoreDestination.txt, inside
                    // the IBCOMMON folder under the user's log path.
                    objUtil.WriteFile(UserDetails.GetUserDetailsObj().sLogPath + IBCOMMON + @"\", "RestoreDestination.txt", objRefUIForm.txtbox_RestoreDestination.Text, Encoding.Unicode);
                }
                else
                {
                    lbl_Permission.Text = "Select the restore location.";
                    chkRestoreDest.Hide();
                    lbl_Permission.Show();
                    return;
                }
                // Setting DialogResult ends a ShowDialog call with Yes. Hiding rather than closing
                // keeps the form, its tree and its selection for the next showing.
                DialogResult = System.Windows.Forms.DialogResult.Yes;
                this.Hide();
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.btnClose_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Wired only to the form itself, so pressing any mouse button on the bare background drags
        /// the window. Presses on child controls do not.
        /// </summary>
        private void LocalBrowse_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                LocalBrowse.ReleaseCapture();
                LocalBrowse.SendMessage(this.Handle, LocalBrowse.WM_NCLBUTTONDOWN, LocalBrowse.HT_CAPTION, 0);
            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.LocalBrowse_MouseDown: " + ex.Message);
            }
        }

        /// <summary>
        /// Check for the Write Permission based on the text give in path textbox
        /// </summary>
        /// <within>btnClose_MouseUp</within> 
        /// <returns>true/false</returns>
        /// <changes></changes>
        /// <purpose>To check this has write permission on the selected path </purpose>
        private bool CheckForPermission()
        {
            // Takes the volume from the first character, for example "C:\Temp" gives "C" and "E"
            // gives "E", with strSelectedPath extended to "E:\". A drive that is not ready, such
            // as an empty card reader, returns false without any write test. Otherwise the result
            // of ChkforWriteAccess_Folder is returned. An empty path returns false.
            GlobalOperation objGloable = new GlobalOperation();
            objUtil = new obrovex.Util(objGloable.sLogPath, objGloable.sEXEPath);
            string sVolumeName = "";
            bool bIsDrvReady = false;
            try
            {
                //Read the Folder name
                if (strSelectedPath.Length > 1)
                {
                    sVolumeName = strSelectedPath.Substring(0, 1);
                }
                else if (strSelectedPath.Length == 1)
                {
                    sVolumeName = strSelectedPath;
                    strSelectedPath = strSelectedPath + @":\";
                }
                else
                    return false;

                //Check The Path Exists or not
                DriveInfo drvInfo = new DriveInfo(sVolumeName);
                // DriveInfo throws for a first character that is not a drive letter. That lands in
                // the catch block, which returns false.
                bIsDrvReady = drvInfo.IsReady;
                if (bIsDrvReady)
                {
                    bIsDrvReady = objUtil.ChkforWriteAccess_Folder(strSelectedPath);
                }
                return bIsDrvReady;
            }
            catch (Exception Ex)
            {

                objUtil.Write_Trace("Error in LocalBrowse.CheckForPermission: " + Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The Refresh menu item rereads the currently selected node of the tree.
        /// </summary>
        private void mnu_LocalRefresh_Click(object sender, EventArgs e)
        {
            GlobalOperation objGloable = new GlobalOperation();
            objUtil = new obrovex.Util(objGloable.sLogPath, objGloable.sEXEPath);
            try
            {
                RefreshRestoreDest(TreeView_Local.m_treeViewAdv);

            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.mnu_LocalRefresh_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Refresh method for tree folder
        /// </summary>
        /// <param name="treeView"></param>
        public void RefreshRestoreDest(TreeViewAdv treeView)
        {
            // Drops cached child lists for the selected node and everything below it from
            // m_FBModel._cache, then reads the node's children again. Selecting "My Local" clears
            // the whole cache. It returns early when there is no selection or when the selected
            // node has no parent. The cursor shows a wait cursor until the finally block resets
            // it.
            try
        {
            TreeViewAdv tv = treeView;
            //To avoid unhandled reference sometimes when right clicking in an empty area
            if (tv == null || tv.SelectedNode == null || tv.SelectedNode.Parent == null)
                return;

            treeView.Cursor = Cursors.WaitCursor;

            if (tv.SelectedNode.Parent == null || (tv.SelectedNode).ToString() == "My Local")
            {
                // node open
                tv.SelectedNode.Collapse();
            }
            // remove cache node of current node
            String tgt = ((tv as TreeViewAdv).SelectedNode).ToString();
            List<string> keyarr = new List<string>();
            if (tgt == "My Local")
            {
                m_FBModel._cache.Clear();
            }
            else
            {
                // Builds the key prefix. "D" gives "D:\", and a folder "C:\Users" gives
                // "C:\Users\", so StartsWith matches its descendants but not a sibling such as
                // "C:\Users2". A leaf keeps its bare text.
                if (tgt.Length == 1)
                {
                    tgt = tgt + @":\";
                }
                else if (!((tv as TreeViewAdv).SelectedNode).IsLeaf)
                {
                    /// Earlier parent child issue was there , which is resolved by below change
                    tgt = tgt + "\\";
                }

                // Find cache node of current child node
                foreach (string key in m_FBModel._cache.Keys)
                {
                    if (key.StartsWith(tgt))
                    {
                        // Keys are collected first and removed in a second loop, since changing a
                        // standard dictionary while enumerating its Keys throws.
                        keyarr.Add(key);
                    }
                }

                // To remove cache node of current child node
                foreach (string key in keyarr)
                {
                    m_FBModel._cache.Remove(key);
                }

                // To remove cache node of current node
                if (m_FBModel._cache.ContainsKey((tv as TreeViewAdv).SelectedNode.ToString()))
                {
                    m_FBModel._cache.Remove((tv as TreeViewAdv).SelectedNode.ToString());
                }
            }


                // Reloads the selected node's children now that its cache entries are gone.
                tv.ReadChilds(tv.SelectedNode, true);
            treeView.Refresh();
            //Reading the Root
            // if current node is My Local,open it
            if ((tv as TreeViewAdv).SelectedNode.ToString() == "My Local")
            {
                tv.SelectedNode.Expand();
            }


            // add child node to treenode
            tv.SelectedNode.Collapse();
                tv.SelectedNode.Expand();

            }
            catch (Exception Ex)
            {

                objUtil.Write_Trace("Error in LocalBrowse.RefreshRestoreDest: " + Ex.Message);
            }
            finally // ensure to reseting to default wait cursor (with exception or with proper operation)
                    //resetting to default wait cursor
            {
                treeView.Cursor = Cursors.Arrow;
            }
        }

        private void btnClose_MouseHover(object sender, EventArgs e)
        {
            try
            {
                btnSelect.Image = global::BriveDor.Properties.Resources.ide_btn_small_ovr;
            }
            catch (Exception Ex)
            {

                objUtil.Write_Trace("Error in LocalBrowse.btnClose_MouseHover: " + Ex.Message);
            }
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                btnSelect.Image = global::BriveDor.Properties.Resources.ide_btn_small_nor;
            }
            catch (Exception Ex)
            {

                objUtil.Write_Trace("Error in LocalBrowse.btnClose_MouseLeave: " + Ex.Message);
            }
        }

        /// <summary>
        /// The close icon cancels and closes the form. The Close button instead hides it.
        /// </summary>
        private void pic_Close_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception Ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.pic_Close_MouseUp: " + Ex.Message);
            } 
        }
        private void btnCancel_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                btnCancel.Image = global::BriveDor.Properties.Resources.ide_btn_small_clk;

            }
            catch
            { }
        }

        private void btnCancel_MouseHover(object sender, EventArgs e)
        {
            try
            {
                btnCancel.Image = global::BriveDor.Properties.Resources.ide_btn_small_ovr;
            }
            catch
            { }
        }

        private void btnCancel_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                btnCancel.Image = global::BriveDor.Properties.Resources.ide_btn_small_nor;
            }
            catch
            { }
        }

        /// <summary>
        /// If Main_UI's destination box is empty, it is filled with whatever strSelectedPath holds,
        /// possibly an empty string, without the permission check that Select runs. The form then
        /// returns Cancel and hides. Any error is silently ignored.
        /// </summary>
        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Main_UI objRefUIForm = (Main_UI)System.Windows.Forms.Application.OpenForms["Main_UI"];
                if (objRefUIForm != null)
                    if (objRefUIForm.txtbox_RestoreDestination.Text == "")

                        objRefUIForm.txtbox_RestoreDestination.Text = this.strSelectedPath;
                btnCancel.Image = global::BriveDor.Properties.Resources.ide_btn_small_nor;
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            
                this.Hide();
            }
            catch
            { }

        }

        /// <summary>
        /// Stores the "do not prompt" choice under the RESTORELOC key: "0" when checked and "1"
        /// when unchecked. It uses WriteUserProfile with the IBCOMMON folder, IBWINIDRIVEINI and
        /// IBACKUPIDRIVE. Main_UI.ShowHideRestoreLoc is then called. If Main_UI is not open, the
        /// call throws and the error is logged.
        /// </summary>
        private void chkRestoreDest_Click(object sender, EventArgs e)
        {
            try
            {
                objUtil = new obrovex.Util(UserDetails.GetUserDetailsObj().sLogPath, UserDetails.GetUserDetailsObj().sEXEPath);
                if (chkRestoreDest.Checked)
                {
                    objUtil.WriteUserProfile(UserDetails.GetUserDetailsObj().sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, IBACKUPIDRIVE, "RESTORELOC", "0");
                }
                else
                {
                    objUtil.WriteUserProfile(UserDetails.GetUserDetailsObj().sLogPath + IBCOMMON + @"\", IBWINIDRIVEINI, IBACKUPIDRIVE, "RESTORELOC", "1");
                }
                Main_UI objRefUIForm = (Main_UI)System.Windows.Forms.Application.OpenForms["Main_UI"];

                objRefUIForm.ShowHideRestoreLoc();
                

            }
            catch (Exception Ex)
            {

                objUtil.Write_Trace("Error in LocalBrowse.chkRestoreDest_Click: " + Ex.Message);
            } 

        }

        /// <summary>
        /// Every key press in the folder-name box goes to Main_UI.CreateLocalDirectory together
        /// with the tree, the typed text and the menu. The tree is refreshed only when that call
        /// returns true, so a new folder appears under the selected node.
        /// </summary>
        private void mnu_txtBoxCreateDir_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                Main_UI objRefUIForm = (Main_UI)System.Windows.Forms.Application.OpenForms["Main_UI"];
                if (objRefUIForm.CreateLocalDirectory(e, _treeView_LocalBrwoseFolder, mnu_txtBoxCreateDir.Text, Menu_LocalBrowse))
                    this.RefreshRestoreDest(_treeView_LocalBrwoseFolder);

            }
            catch (Exception ex)
            {
                objUtil.Write_Trace("Error in LocalBrowse.chkRestoreDest_Click: " + ex.Message);
            } 
        }

        /// <summary>
        /// The name box is emptied each time the pointer rests on Create Folder, so an earlier
        /// entry does not carry over.
        /// </summary>
        private void mnu_CreateDir_MouseHover(object sender, EventArgs e)
        {
            try
            {
                mnu_txtBoxCreateDir.Text = "";
            }
            catch
            {

            }
        }

        /// <summary>
        /// Create Folder is disabled on the "My Local" root and on files, and enabled on any other
        /// item with a BaseItem. With no selection the method returns early, and Enabled keeps its
        /// previous value. The menu still opens, and errors are swallowed.
        /// </summary>
        private void Menu_LocalBrowse_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BaseItem item = null;
            try
            {
                if (TreeView_Local.m_treeViewAdv == null ||
                    TreeView_Local.m_treeViewAdv.SelectedNode == null ||
                    TreeView_Local.m_treeViewAdv.SelectedNode.Parent == null)
                    return;
                TreeViewAdv tv = (TreeView_Local.m_treeViewAdv as TreeViewAdv);
                item = (BaseItem)tv.SelectedNode.Tag;
                if (item != null)
                {
                    if (item.ItemPath=="My Local" || item.IsFile)
                    { // only for folder to create folder or also file , you need to change the function , which is not tested  
                        mnu_CreateDir.Enabled = false;
                    }
                    else
                    {
                        mnu_CreateDir.Enabled = true;
                    }
                }
            }
            catch { }
        }

        #region Variables
        /// <summary>
        /// Holds the path lists and check helpers used by _treeView_Expanded and NodeMouseClick.
        /// The expansion logic skips its list checks while this is null.
        /// </summary>
        private TreeViewControl TVControl;

        /// <summary>
        /// The folder model behind the tree. RefreshRestoreDest clears its _cache, which is keyed
        /// by folder path.
        /// </summary>
        private FolderBrowserModel m_FBModel;
        private List<string> EnumCriticalDatasetTmp;
        private List<string> EnumBksetFilesTmpCont;
        /// <summary>
        /// Set only by SetWindowType. It decides whether _treeView_MouseDown shows the "do not
        /// prompt" checkbox again.
        /// </summary>
        private bool m_IsRestore;

        /// <summary>
        /// ****************************************
        /// Structure Declaration
        /// ****************************************
        /// </summary>
        /// <remarks></remarks>
        public struct STRUCTAUTOFILELIST
        {
            public string sGetLotusNotes;
            public string sGetYahooPath;
            public string sGetMSNPath;
            public string sGetDesktopPath;
            public string sGetMyDocumentsPath;
            public string sGetMyMusicPath;
            public string sGetMyPicturesPath;
            public string sGetMyVideosPath;
            public string sGetMyFavouritesPath;
            public string sGetOutlkExpAddrBookPath;
            public string sGetMozillaPath;
            public string sGetAutoOutlkExpPath;
            public string sGetAutoMSOutlkPath;
        }

        //NameSpace Variables
        private const int CSIDL_MYVIDEO = 0x000e;		// "My Videos" folder

        public STRUCTAUTOFILELIST SimpAutoAppPath;

        /// <summary>
        /// Used for trace logging and file and profile writes. Several handlers replace it with a
        /// new instance before use.
        /// </summary>
        obrovex.Util objUtil;

        /// <summary>
        /// *************************************************************
        /// DLL Decleration
        /// *************************************************************
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint GetWindowsDirectory(StringBuilder lpBuffer, uint uSize);

        [DllImport("GetMailPaths.dll")]
        public static extern bool GetOutlkExpPath(IntPtr sOutLookEx);

        [DllImport("GetMailPaths.dll")]
        public static extern bool GetDesktopPath(long strFilePath);

        [DllImport("GetMailPaths.dll")]
        public static extern bool GetAutoMSOutlkPath(IntPtr strFilePath, IntPtr strWinPath);

        [DllImport("GetMailPaths.dll")]
        public static extern bool GetMSOutlkPath(IntPtr strFilePath, IntPtr strWinPath);

        [DllImport("GetMailPaths.dll")]
        public static extern bool GetWindowsMailPath(IntPtr sOutLookEx);

        /// <summary>
        /// Win32 call that fills lpszPath with the path of the special folder given by a CSIDL
        /// value such as CSIDL_MYVIDEO.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern bool SHGetSpecialFolderPath(
            IntPtr hwndOwner,
            [Out] StringBuilder lpszPath,
            int nFolder,
            bool fCreate);

        /// <summary>
        /// Win32 call that reads a key from a section of an INI file into retVal, using def when
        /// the key is absent.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
        string section,
        string key,
        string def,
        StringBuilder retVal,
        int size,
        string filePath);
        #endregion
    }
}
