/*
 * Tree-menu handler that removes the clicked folder from its parent, but only when the folder has
 * no subfolders and no tables.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.Common.PermissionTree;
using System.Windows.Forms;
using ZENROVIA.Plover.Forms.MessageBox;
using ZENROVIA.Audit.Investigation.BusinessObject;

namespace ZENROVIA.Audit.Investigation.Operations
{
    class InquiryTableFolderDeleteHandler : IOperationHandle
    {
        List<KeyValue> _params = new List<KeyValue>();

        #region IOperationHandle 成员
        public List<KeyValue> Params { get { return _params; } }
        /// <summary>
        /// 删除文件夹
        /// </summary>
        public void Handle(object o, EventArgs e)
        {
            LemonNode node = o as LemonNode;
            InquiryTableFolder folder = node.Node as InquiryTableFolder;
            if (folder.SubFolders.Count > 0 || (folder.Leaves.Count > 0))
            {
                SysMessageBox.ShowError("该文件夹下存在子文件夹和表，不能删除。");
                return;
            }
            // A folder without a parent is left in place without any message.
            if (folder.Parent != null)
                folder.Parent.Remove(folder);
        }
        #endregion
    }
}
