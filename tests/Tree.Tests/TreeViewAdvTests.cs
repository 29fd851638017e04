using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TreeView.Controls.Tree;
using TreeView.Controls.Tree.NodeControls;
using Xunit;

namespace Tree.Tests
{
    public class TreeViewAdvTests
    {
        private class Item
        {
            public Item(string name, params Item[] kids)
            {
                Name = name;
                Kids = kids.ToList();
            }

            public string Name { get; set; }
            public CheckState IsChecked { get; set; }
            public List<Item> Kids;
            public bool IsFile;
            public override string ToString() { return Name; }
        }

        /// <summary>"My Local" over folder Zeta (z1, z2), folder Alpha (empty) and file f.</summary>
        private class Model : ITreeModel
        {
            /// <summary>
            /// Only f is a file, so the empty folder Alpha still reports that it can expand.
            /// </summary>
            public readonly Item Top = new Item("My Local", new Item("Zeta", new Item("z1"), new Item("z2")), new Item("Alpha"), new Item("f") { IsFile = true });
            public readonly List<string> Reads = new List<string>();

            public IEnumerable GetChildren(TreePath path)
            {
                // An empty path means the invisible root, whose only child is Top. It is logged as
                // "".
                Item item = path.IsEmpty() ? new Item("", Top) : (Item)path.LastNode;
                Reads.Add(item.Name);
                return item.Kids;
            }

            public bool IsLeaf(TreePath path) { return ((Item)path.LastNode).IsFile; }
            public event EventHandler<TreePathEventArgs> NodesChanged;
            public event EventHandler<TreePathEventArgs> StructureChanged;
        }

        private class Tree : TreeViewAdv
        {
            public readonly Model Data = new Model();

            public Tree()
            {
                TreeColumn name = new TreeColumn { Header = "Name", Width = 300 };
                Columns.Add(name);
                NodeControls.Add(new NodeCheckBox { DataPropertyName = "IsChecked", EditEnabled = true, ParentColumn = name });
                NodeControls.Add(new NodeTextBox { DataPropertyName = "Name", LeftMargin = 3, ParentColumn = name });
                UseColumns = true;
                RowHeight = 20;
                Size = new Size(400, 300);
                // The children come out in model order (Zeta before Alpha), as the first test
                // asserts.
                Model = new SortedTreeModel(Data);
            }

            public TreeNodeAdv Node(string name)
            {
                // Looks only among the children of the single top node.
                return Root.Children[0].Children.First(n => n.ToString() == name);
            }

            /// <summary>Mouse down on the part of the node's row drawn by the named control.</summary>
            public void Down(TreeNodeAdv node, string control, MouseButtons button = MouseButtons.Left)
            {
                // Probes every 5 px down and 2 px across, so each 20 px row is hit four times. The
                // first hit is the left-most point of the control.
                for (int y = 0; y < Height; y += 5)
                    for (int x = 0; x < Width; x += 2)
                    {
                        NodeControlInfo info = GetNodeControlInfoAt(new Point(x, y));
                        // Controls are matched by their text, for example "NodeCheckBox
                        // (IsChecked)".
                        if (info.Node == node && Convert.ToString(info.Control).Contains(control))
                        {
                            OnMouseDown(new MouseEventArgs(button, 1, x, y, 0));
                            return;
                        }
                    }
                throw new InvalidOperationException(control + " not found");
            }

            public void Key(Keys key)
            {
                // Both events are sent, so handlers tied to either one run.
                OnKeyDown(new KeyEventArgs(key));
                OnKeyUp(new KeyEventArgs(key));
            }
        }

        [Fact]
        public void ChildrenAreReadOnFirstExpandInModelOrder()
        {
            Tree tree = new Tree();
            // The single top item is expanded at once; the folders under it are not read yet.
            Assert.Equal(new[] { "", "My Local" }, tree.Data.Reads);
            Assert.Equal(new[] { "Zeta", "Alpha", "f" }, tree.Root.Children[0].Children.Select(n => Convert.ToString(n)));
            TreeNodeAdv zeta = tree.Node("Zeta");
            // A folder can expand before its children have been read.
            Assert.True(zeta.CanExpand);
            Assert.Empty(zeta.Children);
            Assert.False(tree.Node("f").CanExpand);

            int seen = -1;
            tree.Expanded += (s, e) => seen = e.Node.Children.Count;
            zeta.Expand();
            // The Expanded handler already sees the two children.
            Assert.Equal(2, seen);
            zeta.Collapse();
            zeta.Expand();
            // Collapsing and expanding again does not read the model a second time.
            Assert.Equal(1, tree.Data.Reads.Count(r => r == "Zeta"));

            // ReadChilds reads again and keeps the node expanded; an empty folder can't expand once read.
            tree.Data.Top.Kids[0].Kids.Add(new Item("z3"));
            // Passing true reads again even though the node is already loaded.
            tree.ReadChilds(zeta, true);
            Assert.Equal(3, zeta.Children.Count);
            Assert.True(zeta.IsExpanded);
            tree.Node("Alpha").Expand();
            Assert.False(tree.Node("Alpha").CanExpand);
        }

        [Fact]
        public void CheckBoxMouseDownTogglesAndSelectsBeforeTheHandlers()
        {
            Tree tree = new Tree();
            TreeNodeAdv alpha = tree.Node("Alpha");
            Item item = (Item)alpha.Tag;
            List<string> log = new List<string>();
            // Each handler logs the state it sees, which shows that the toggle and the selection
            // happen before both events.
            tree.NodeCheck += (s, e) => log.Add("check " + e.Node + " " + item.IsChecked);
            tree.MouseDown += (s, e) => log.Add("down " + tree.SelectedNode + " " + item.IsChecked + " " + tree._hotControl);

            tree.Down(alpha, "NodeCheckBox");
            // From Indeterminate, the next click gives Unchecked.
            item.IsChecked = CheckState.Indeterminate;
            tree.Down(alpha, "NodeCheckBox");
            // A right click neither toggles nor raises NodeCheck, but MouseDown still reports the
            // check box as hot.
            tree.Down(alpha, "NodeCheckBox", MouseButtons.Right);

            Assert.Equal(new[]
            {
                "check Alpha Checked", "down Alpha Checked NodeCheckBox (IsChecked)",
                "check Alpha Unchecked", "down Alpha Unchecked NodeCheckBox (IsChecked)",
                "down Alpha Unchecked NodeCheckBox (IsChecked)"
            }, log);
        }

        [Fact]
        public void ExpanderMouseDownExpandsBeforeTheHandlers()
        {
            Tree tree = new Tree();
            TreeNodeAdv zeta = tree.Node("Zeta");
            string seen = null;
            tree.MouseDown += (s, e) => seen = tree._hotControl + " " + tree._hotNode + " " + zeta.IsExpanded + " " + zeta.Children.Count;

            // The expander loads and expands Zeta before the handlers run, and it selects nothing.
            tree.Down(zeta, "NodePlusMinus");

            Assert.Equal("TreeView.Controls.Tree.NodeControls.NodePlusMinus Zeta True 2", seen);
            Assert.Null(tree.SelectedNode);
            // A second click on the expander collapses the node.
            tree.Down(zeta, "NodePlusMinus");
            Assert.False(zeta.IsExpanded);
        }

        [Fact]
        public void SpaceTogglesTheSelectedNodeBeforeKeyUpUnlessTheCheckBoxIsRemoved()
        {
            Tree tree = new Tree();
            TreeNodeAdv f = tree.Node("f");
            Item item = (Item)f.Tag;
            List<string> log = new List<string>();
            tree.NodeCheck += (s, e) => log.Add("check " + e.Node);
            tree.KeyUp += (s, e) => log.Add("up " + item.IsChecked);

            tree.SelectedNode = f;
            // Space checks f before KeyUp is raised.
            tree.Key(Keys.Space);
            // With the check box control removed, Space no longer toggles, and the log gets only
            // the second "up Checked".
            tree.NodeControls.RemoveAt(0);
            tree.Key(Keys.Space);
            // A mouse down on the text adds nothing to the log.
            tree.Down(f, "NodeTextBox");

            Assert.Equal(new[] { "check f", "up Checked", "up Checked" }, log);
        }
    }
}
