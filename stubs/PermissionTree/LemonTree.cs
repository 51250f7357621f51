// Stand-in for the maker's permission tree control, written for this module: only the members that
// it calls. The tree shows folders and leaves, follows their Changed events and offers a right-click
// menu of the operations registered per node kind.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENROVIA.Common.PermissionTree
{
    public class LemonNode : TreeNode
    {
        public LemonNode(object node)
        {
            Node = node;
        }

        public object Node { get; private set; }
    }

    public class FolderNode : LemonNode
    {
        public FolderNode(IFolder folder)
            : base(folder)
        {
        }
    }

    public class ModelNode : LemonNode
    {
        public ModelNode(ILeaf leaf)
            : base(leaf)
        {
        }
    }

    public class LemonTree : TreeView
    {
        private List<NodeImage> nodeImages = new List<NodeImage>();
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public LemonTree()
        {
            ImageList = new ImageList();
            menu.Opening += new CancelEventHandler(menu_Opening);
            ContextMenuStrip = menu;
        }

        public List<NodeImage> NodeImges
        {
            get { return nodeImages; }
            set
            {
                nodeImages = value;
                ImageList.Images.Clear();
                foreach (NodeImage image in nodeImages)
                    ImageList.Images.Add(image.Image);
            }
        }

        /// <summary>
        /// Adds a root node for the folder; UpdateData fills it.
        /// </summary>
        public void AddForrest(IFolder folder)
        {
            Nodes.Add(CreateNode(folder));
        }

        /// <summary>
        /// Brings every node in line with its model.
        /// </summary>
        public void UpdateData()
        {
            foreach (LemonNode node in Nodes)
                Sync(node);
        }

        /// <summary>
        /// Offers the operation in the right-click menu of the nodes of the given kind.
        /// </summary>
        public void AddOperation(Type nodeKind, string text, IOperationHandle handle)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Tag = nodeKind;
            item.Click += delegate { handle.Handle(SelectedNode, EventArgs.Empty); };
            menu.Items.Add(item);
        }

        private void menu_Opening(object sender, CancelEventArgs e)
        {
            bool any = false;
            foreach (ToolStripItem item in menu.Items)
            {
                item.Available = SelectedNode != null && ((Type)item.Tag).IsInstanceOfType(SelectedNode);
                any |= item.Available;
            }
            e.Cancel = !any;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeNode node = GetNodeAt(e.Location);
                if (node != null)
                    SelectedNode = node;
            }
            base.OnMouseDown(e);
        }

        private LemonNode CreateNode(object model)
        {
            LemonNode node;
            if (model is IFolder)
            {
                node = new FolderNode((IFolder)model);
                ((IFolder)model).Changed -= new EventHandler(Model_Changed);
                ((IFolder)model).Changed += new EventHandler(Model_Changed);
            }
            else
            {
                node = new ModelNode((ILeaf)model);
                ((ILeaf)model).Changed -= new EventHandler(Model_Changed);
                ((ILeaf)model).Changed += new EventHandler(Model_Changed);
            }
            int index = nodeImages.FindIndex(i => i.ModelType.IsInstanceOfType(model));
            node.ImageIndex = index;
            node.SelectedImageIndex = index;
            return node;
        }

        private void Model_Changed(object sender, EventArgs e)
        {
            LemonNode node = FindNode(Nodes, sender);
            if (node != null)
                Sync(node);
        }

        private static LemonNode FindNode(TreeNodeCollection nodes, object model)
        {
            foreach (LemonNode node in nodes)
            {
                if (node.Node == model)
                    return node;
                LemonNode found = FindNode(node.Nodes, model);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Shows the model's name and children: nodes of removed models go, new models get nodes.
        /// </summary>
        private void Sync(LemonNode node)
        {
            IFolder folder = node.Node as IFolder;
            node.Text = folder != null ? folder.Name : ((ILeaf)node.Node).Name;
            if (folder == null)
                return;

            ArrayList models = new ArrayList(folder.SubFolders);
            models.AddRange(folder.Leaves);
            for (int i = node.Nodes.Count - 1; i >= 0; i--)
            {
                if (models.Contains(((LemonNode)node.Nodes[i]).Node))
                    continue;
                // As on Windows, the selection moves on rather than vanishing with the node.
                if (SelectedNode == node.Nodes[i])
                    SelectedNode = node;
                node.Nodes.RemoveAt(i);
            }
            for (int i = 0; i < models.Count; i++)
            {
                LemonNode child = null;
                foreach (LemonNode n in node.Nodes)
                {
                    if (n.Node == models[i])
                        child = n;
                }
                if (child == null)
                {
                    child = CreateNode(models[i]);
                    node.Nodes.Insert(Math.Min(i, node.Nodes.Count), child);
                }
                Sync(child);
            }
        }
    }
}
