/*
 * Tree-menu handler that adds a subfolder named 新建文件夹 under the clicked folder and starts renaming
 * it at once. After AddFolder, it searches the clicked node's children for the one whose Node
 * equals the new folder. That node is handed to InquiryTableFolderRenameHanlder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENROVIA.Common.PermissionTree;
using ZENROVIA.Plover.Forms.MessageBox;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.UI;

namespace ZENROVIA.Audit.Investigation.Operations
{
    class InquiryTableFolderAddHanlder : IOperationHandle
    {
        List<KeyValue> _params = new List<KeyValue>();

        #region IOperationHandle 成员
        public List<KeyValue> Params { get { return _params; } }
        /// <summary>
        /// 调查底稿新建文件夹
        /// </summary>
        public void Handle(object o, EventArgs e)
        {
            LemonNode node = o as LemonNode;
            InquiryTableFolder folder = node.Node as InquiryTableFolder;
            IFolder newFolder = folder.AddFolder("新建文件夹");
            FolderNode newNode = null;
            // This relies on the tree already holding a child node for the new folder. If none
            // matches, newNode stays null and is passed on as null.
            foreach (LemonNode n in node.Nodes)
            {
                if (n.Node.Equals(newFolder))
                {
                    newNode = (FolderNode)n;
                    break;
                }
            }

            IOperationHandle handle = new InquiryTableFolderRenameHanlder();
            handle.Handle(newNode, null);
        }
        #endregion
    }
}
