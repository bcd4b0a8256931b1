// Stand-in for Infragistics.Win.UltraWinTree (Infragistics WinForms, not to be had): the file browser
// tree of the Translator window (013) on a WinForms TreeView. Nodes are found by key anywhere in the
// tree, FullPath joins the node texts with the platform's directory separator, and expanding a node
// (also a childless one, by double click) raises BeforeExpand, collapsing it AfterCollapse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
    public enum SelectType { None }

    public enum ScrollBounds { ScrollToFill }

    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);

    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

    public delegate void BeforeNodeSelectEventHandler(object sender, BeforeSelectEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }

        public UltraTreeNode TreeNode { get; private set; }
    }

    public class CancelableNodeEventArgs : CancelEventArgs
    {
        public CancelableNodeEventArgs(UltraTreeNode node) { TreeNode = node; }

        public UltraTreeNode TreeNode { get; private set; }
    }

    public class BeforeSelectEventArgs : CancelEventArgs
    {
        public BeforeSelectEventArgs(UltraTreeNode[] newSelections) { NewSelections = newSelections; }

        public UltraTreeNode[] NewSelections { get; private set; }
    }

    /// <summary>Settings of the tree or of one node.</summary>
    public class Override
    {
        private readonly Appearance m_NodeAppearance = new Appearance();

        public SelectType SelectionType { get; set; }

        public Appearance NodeAppearance { get { return m_NodeAppearance; } }
    }

    /// <summary>Child nodes of the tree or of a node.</summary>
    public class TreeNodesCollection : ICollection
    {
        private readonly UltraTree m_Tree;
        private readonly TreeNodeCollection m_Nodes;

        internal TreeNodesCollection(UltraTree tree, TreeNodeCollection nodes)
        {
            m_Tree = tree;
            m_Nodes = nodes;
        }

        public int Count { get { return m_Nodes.Count; } }

        public bool IsSynchronized { get { return false; } }

        public object SyncRoot { get { return this; } }

        public void CopyTo(Array array, int index)
        {
            m_Nodes.CopyTo(array, index);
        }

        public UltraTreeNode this[int index] { get { return (UltraTreeNode)m_Nodes[index]; } }

        public UltraTreeNode Add(string key)
        {
            UltraTreeNode node = new UltraTreeNode(m_Tree, key);
            m_Tree.m_Keys.Add(key, node);
            m_Nodes.Add(node);
            return node;
        }

        public int IndexOf(string key)
        {
            for (int i = 0; i < m_Nodes.Count; i++)
                if (m_Nodes[i].Name == key)
                    return i;
            return -1;
        }

        public void Remove(UltraTreeNode node)
        {
            node.Remove();
        }

        public void Clear()
        {
            foreach (UltraTreeNode node in this)
                node.Remove();
        }

        /// <summary>Enumerates a copy, so that nodes can be removed meanwhile.</summary>
        public IEnumerator GetEnumerator()
        {
            TreeNode[] nodes = new TreeNode[m_Nodes.Count];
            m_Nodes.CopyTo(nodes, 0);
            return nodes.GetEnumerator();
        }
    }

    public class UltraTreeNode : TreeNode
    {
        private readonly UltraTree m_Tree;
        private readonly TreeNodesCollection m_Nodes;
        private readonly List<Image> m_LeftImages = new List<Image>();
        private readonly Override m_Override = new Override();
        internal bool m_Expanded;

        internal UltraTreeNode(UltraTree tree, string key)
        {
            m_Tree = tree;
            Name = key;
            Text = key;
            m_Nodes = new TreeNodesCollection(tree, base.Nodes);
            m_Override.NodeAppearance.m_Changed = delegate(Appearance appearance, string property)
            {
                if (property == "BackColor")
                    BackColor = appearance.BackColor;
                else if (property == "ForeColor")
                    ForeColor = appearance.ForeColor;
            };
        }

        public string Key { get { return Name; } }

        public new TreeNodesCollection Nodes { get { return m_Nodes; } }

        public List<Image> LeftImages { get { return m_LeftImages; } }

        public Override Override { get { return m_Override; } }

        public bool IsInView { get { return IsVisible; } }

        /// <summary>Expanding raises BeforeExpand (which may cancel it), collapsing AfterCollapse.</summary>
        public bool Expanded
        {
            get { return m_Expanded; }
            set
            {
                if (value == m_Expanded || (value && !m_Tree.OnBeforeExpand(this)))
                    return;
                m_Expanded = value;
                m_Tree.m_Quiet = true;
                if (value)
                    Expand();
                else
                    Collapse();
                m_Tree.m_Quiet = false;
                if (!value)
                    m_Tree.OnAfterCollapse(this);
            }
        }

        public new void Remove()
        {
            m_Tree.m_Keys.Remove(Key);
            foreach (UltraTreeNode child in m_Nodes)
                child.Remove();
            base.Remove();
        }
    }

    public class UltraTree : TreeView, ISupportInitialize
    {
        internal readonly Dictionary<string, UltraTreeNode> m_Keys = new Dictionary<string, UltraTreeNode>();
        internal bool m_Quiet;
        private readonly TreeNodesCollection m_Nodes;

        public UltraTree()
        {
            PathSeparator = Path.DirectorySeparatorChar.ToString();
            m_Nodes = new TreeNodesCollection(this, base.Nodes);
            Override = new Override();
        }

        /// <summary>
        /// This stub raises BeforeExpand and AfterCollapse but has no AfterExpand or BeforeCollapse
        /// event. UltraTree in Infragistics has all four.
        /// </summary>
        public new event BeforeNodeChangedEventHandler BeforeExpand;

        public new event AfterNodeChangedEventHandler AfterCollapse;

        public new event BeforeNodeSelectEventHandler BeforeSelect;

        public new TreeNodesCollection Nodes { get { return m_Nodes; } }

        public Color ImageTransparentColor { get; set; }
        public Override Override { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public string SettingsKey { get; set; }

        public UltraTreeNode GetNodeByKey(string key)
        {
            UltraTreeNode node;
            m_Keys.TryGetValue(key, out node);
            return node;
        }

        public void BeginInit() { }

        public void EndInit() { }

        internal bool OnBeforeExpand(UltraTreeNode node)
        {
            CancelableNodeEventArgs args = new CancelableNodeEventArgs(node);
            if (BeforeExpand != null)
                BeforeExpand(this, args);
            return !args.Cancel;
        }

        internal void OnAfterCollapse(UltraTreeNode node)
        {
            if (AfterCollapse != null)
                AfterCollapse(this, new NodeEventArgs(node));
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            UltraTreeNode node = (UltraTreeNode)e.Node;
            if (!m_Quiet)
            {
                e.Cancel = !OnBeforeExpand(node);
                node.m_Expanded = !e.Cancel;
            }
            base.OnBeforeExpand(e);
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            UltraTreeNode node = (UltraTreeNode)e.Node;
            if (!m_Quiet)
            {
                node.m_Expanded = false;
                OnAfterCollapse(node);
            }
            base.OnAfterCollapse(e);
        }

        /// <summary>A node without children is opened or closed by a double click.</summary>
        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            UltraTreeNode node = (UltraTreeNode)e.Node;
            if (node.Nodes.Count == 0)
                node.Expanded = !node.Expanded;
            base.OnNodeMouseDoubleClick(e);
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            BeforeSelectEventArgs args = new BeforeSelectEventArgs(new UltraTreeNode[] { (UltraTreeNode)e.Node });
            if (BeforeSelect != null)
                BeforeSelect(this, args);
            e.Cancel = args.Cancel;
            base.OnBeforeSelect(e);
        }
    }
}
