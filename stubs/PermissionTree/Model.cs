// Stand-in for the maker's permission tree library (folders, leaves and their operations), written
// for this module: only the members that it calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace ZENROVIA.Common.PermissionTree
{
    public interface IFolder
    {
        string Name { get; set; }
        IFolder Parent { get; set; }
        ArrayList SubFolders { get; }
        ArrayList Leaves { get; }
        void Remove(IFolder folder);
        /// <summary>
        /// Raised when the folder's children or name change; LemonTree follows it.
        /// </summary>
        event EventHandler Changed;
    }

    public interface ILeaf
    {
        string Name { get; set; }
        object Parent { get; set; }
        event EventHandler Changed;
    }

    /// <summary>
    /// Makes a folder from the parameters given with Add.
    /// </summary>
    public interface IFolderCreator
    {
        void Add(string key, string value);
        IFolder CreateFolder();
    }

    /// <summary>
    /// Marks a folder that stores its own changes.
    /// </summary>
    public interface ISelfOperation
    {
    }

    public class PermissionFolder : IFolder
    {
        protected string name;
        protected ArrayList subFolders = new ArrayList();
        protected ArrayList leaves = new ArrayList();

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public IFolder Parent { get; set; }

        public virtual ArrayList SubFolders
        {
            get { return subFolders; }
        }

        public virtual ArrayList Leaves
        {
            get { return leaves; }
        }

        public virtual IFolder AddFolder(string name)
        {
            PermissionFolder folder = new PermissionFolder();
            folder.name = name;
            return AddFolder(folder);
        }

        public virtual IFolder AddFolder(IFolder folder)
        {
            folder.Parent = this;
            subFolders.Add(folder);
            OnChanged();
            return folder;
        }

        public virtual ILeaf AddLeaf(ILeaf leaf)
        {
            leaf.Parent = this;
            leaves.Add(leaf);
            OnChanged();
            return leaf;
        }

        public virtual void Remove(IFolder folder)
        {
            subFolders.Remove(folder);
            OnChanged();
        }

        public virtual void Remove(ILeaf leaf)
        {
            leaves.Remove(leaf);
            OnChanged();
        }

        public virtual void Save()
        {
            OnChanged();
        }

        protected void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public event EventHandler Changed;
    }

    public class PermissionLeaf : ILeaf
    {
        public string Name { get; set; }

        public object Parent { get; set; }

        public virtual void Save()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public event EventHandler Changed;
    }

    public class KeyValue
    {
    }

    /// <summary>
    /// An operation on a tree node; o is the LemonNode it runs on.
    /// </summary>
    public interface IOperationHandle
    {
        List<KeyValue> Params { get; }
        void Handle(object o, EventArgs e);
    }

    /// <summary>
    /// The image shown for the nodes whose model is of the given type.
    /// </summary>
    public class NodeImage
    {
        public NodeImage(Type modelType, Image image)
        {
            ModelType = modelType;
            Image = image;
        }

        public Type ModelType { get; private set; }
        public Image Image { get; private set; }
    }
}
