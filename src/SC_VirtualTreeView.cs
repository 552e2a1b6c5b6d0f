/*
 * Shows a flat list of functional locations as a lazily built tree in which only items at or above
 * a minimum level can be selected. SetData stores the whole list, finds the root and adds one
 * level of children; each expand then adds the next level under the expanded node's children.
 * Selections are kept in a shared list that check and select events update and that node creation
 * reads back, so ticks survive rebuilds. Filter swaps the tree for a flat list of matches and
 * restores the full tree when the query is empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using SICRET_PDA.SicretPDAWS;

namespace SICRET_PDA
{
    public class SC_VirtualTreeView : UserControl
    {   
        /// <summary>
        /// Full source list that SetData stores; GetRoot, GetChildren and Filter all scan it.
        /// </summary>
        private List<FunctionalLocation> m_wholeList;
        private List<FunctionalLocation> m_selected;
        /// <summary>
        /// Items whose Level is below this can never stay checked or be selected; the parameterless
        /// constructor sets it to 3.
        /// </summary>
        private int m_minSelectableLevel;
        private TreeView tvTree;
        private IContainer components = null;

        /// <summary>
        /// Check boxes on means multi-selection; InitializeComponent turns them on by default.
        /// </summary>
        public bool MultiSelection
        {
            get { return this.tvTree.CheckBoxes; }
            set { this.tvTree.CheckBoxes = value; }
        }

        public SC_VirtualTreeView() : this(3) 
        {
        }

        public SC_VirtualTreeView(int minSelectableLevel)
        {
            this.InitializeComponent();
            this.m_minSelectableLevel = minSelectableLevel;
            this.m_selected = new List<FunctionalLocation>();
        }

        public List<FunctionalLocation> SelectedFLs
        {
            get { return this.m_selected; }
        }

        public TreeNode SelectedNode
        {
            get { return this.tvTree.SelectedNode; }
        }

        /// <summary>
        /// Walks depth-first, adding the tag of each checked node before visiting its children.
        /// </summary>
        private void GetCheckedNodes(TreeNode node, List<FunctionalLocation> selected)
        {
            if (node.Checked)
            {
                selected.Add((FunctionalLocation)node.Tag);
            }

            foreach (TreeNode child in node.Nodes)
            {
                GetCheckedNodes(child, selected);
            }
        }

        /// <summary>
        /// Fills in each child's children ahead of time, so a child with descendants already shows
        /// an expand marker. Only children with no nodes yet are filled, which skips children built
        /// on an earlier expand.
        /// </summary>
        private void tvTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            foreach (TreeNode child in e.Node.Nodes)
            {
                if (child.Nodes.Count == 0)
                {
                    CreateChildren(child);
                }
            }
        }

        public void SetData(List<FunctionalLocation> data)
        {
            this.m_wholeList = data;
            this.tvTree.Nodes.Clear();
            // With no items, GetRoot returns null and the tree is left empty.
            FunctionalLocation root = this.GetRoot();
            if (root == null)
            {
                return;
            }
            this.tvTree.Nodes.Add(FunctionalLocationToTreeNode(root));
            // Only the root's direct children are built here; deeper levels come from
            // tvTree_BeforeExpand.
            CreateChildren(this.tvTree.Nodes[0]);
        }

        private void CreateChildren(TreeNode parentNode)
        {
            FunctionalLocation parent = (FunctionalLocation)parentNode.Tag;
            foreach (FunctionalLocation child in this.GetChildren(parent))
            {
                parentNode.Nodes.Add(FunctionalLocationToTreeNode(child));
            }
        }

        private List<FunctionalLocation> GetChildren(FunctionalLocation parent)
        {
            List<FunctionalLocation> children = new List<FunctionalLocation>();

            foreach (FunctionalLocation fl in this.m_wholeList)
            {
                // Links a child to its parent when the child's Parent text equals the parent's
                // Name; items with no Parent are never children.
                if ((fl.Parent != null) && (fl.Parent.Equals(parent.Name)))
                {
                    children.Add(fl);
                }
            }
            return children;
        }

        private TreeNode FunctionalLocationToTreeNode(FunctionalLocation fl)
        {
            TreeNode tNode = new TreeNode(fl.Description);
            tNode.Tag = fl;
            // Re-ticks an item found in the selection, so choices made before a rebuild or filter
            // remain visible.
            if (this.m_selected.Contains(fl))
            {
                tNode.Checked = true;
            }
            return tNode;
        }

        private FunctionalLocation GetRoot()
        {
            FunctionalLocation root = null;
            bool done = false;
            // Stops at the first level-0 item; otherwise keeps the lowest level seen, with the
            // earliest item winning ties. For levels 2, 1, 1 the first level-1 item is the root.
            for (int i = 0; (i < this.m_wholeList.Count) && (!done); i++)
            {
                if (this.m_wholeList[i].Level == 0)
                {
                    done = true;
                    root = this.m_wholeList[i];
                }
                else if (root == null || (this.m_wholeList[i]).Level < root.Level)
                {
                    root = this.m_wholeList[i];
                }
            }
            return root;
        }

        private void tvTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            FunctionalLocation fl = (FunctionalLocation)e.Node.Tag;
            // A node below the minimum level is unticked again; that raises AfterCheck once more
            // with Checked false, which changes nothing.
            if (fl.Level >= this.m_minSelectableLevel)
            {
                if (e.Node.Checked)
                {
                    if (!this.m_selected.Contains(fl))
                    {
                        this.m_selected.Add(fl);
                    }
                }
                else
                {
                    bool remove = this.m_selected.Remove(fl);
                }
            }
            else if(e.Node.Checked)
            {
              e.Node.Checked = false;
            }
        }

        public void Filter(string query)
        {
            // The length test runs before trimming, and a query of one or two characters leaves
            // the tree as it is.
            if (query.Length>2)
            {
                query = query.Trim().ToUpper();
                List<FunctionalLocation> results = new List<FunctionalLocation>();
                foreach (FunctionalLocation fl in this.m_wholeList)
                {
                    // Matching ignores case and looks for the text anywhere in the Description or
                    // Name.
                    if (fl.Description.ToUpper().IndexOf(query) > -1 ||
                        fl.Name.ToUpper().IndexOf(query) > -1)
                    {
                        results.Add(fl);
                    }
                }
                this.ShowSearchResults(results);
            }
            else if (query.Length == 0)
            {
                this.SetData(this.m_wholeList);
            }
        }

        private void ShowSearchResults(List<FunctionalLocation> results)
        {
            this.tvTree.Nodes.Clear();
            // Matches become top-level nodes with no children, so they cannot be expanded.
            foreach (FunctionalLocation fl in results)
            {
                TreeNode tNode = this.FunctionalLocationToTreeNode(fl);
                this.tvTree.Nodes.Add(tNode);
            }
        }

        private void tvTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only without check boxes does selecting a qualifying node replace the whole
            // selection. Selecting a node below the minimum level keeps the previous selection.
            if (!this.MultiSelection)
            {
                FunctionalLocation fl = (FunctionalLocation)e.Node.Tag;
                if (fl.Level >= this.m_minSelectableLevel)
                {
                    this.m_selected.Clear();
                    this.m_selected.Add(fl);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tvTree = new TreeView();
            this.SuspendLayout();
            this.tvTree.CheckBoxes = true;
            this.tvTree.Dock = DockStyle.Fill;
            this.tvTree.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this.tvTree.Location = new Point(0, 0);
            this.tvTree.Name = "tvTree";
            this.tvTree.Size = new Size(150, 150);
            this.tvTree.TabIndex = 0;
            this.tvTree.AfterCheck += new TreeViewEventHandler(this.tvTree_AfterCheck);
            this.tvTree.BeforeExpand += new TreeViewCancelEventHandler(this.tvTree_BeforeExpand);
            this.tvTree.AfterSelect += new TreeViewEventHandler(this.tvTree_AfterSelect);
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.tvTree);
            this.Name = "SC_VirtualTreeView";
            this.ResumeLayout(false);
        }
    }
}
