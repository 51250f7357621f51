/*
 * Lets the user rename an inquiry table folder directly in the tree. Handle turns on label
 * editing, attaches TreeView_AfterLabelEdit and starts editing the node. When editing ends, that
 * handler checks the label and saves the folder, then detaches itself and turns label editing off
 * again. The folder being renamed is kept in a field between the two calls.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.Common.PermissionTree;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Plover.Log;
using ZENROVIA.Plover.Forms.MessageBox;
using ZENROVIA.Audit.Investigation.Interface;

namespace ZENROVIA.Audit.Investigation.Operations
{
    class InquiryTableFolderRenameHanlder : IOperationHandle
    {
        InquiryTableFolder folder;
        List<KeyValue> _params = new List<KeyValue>();
        #region IOperationHandle 成员
        public List<KeyValue> Params { get { return _params; } }
        #endregion
        #region IOperationHandle 成员
        public void Handle(object o, EventArgs e)
        {
            LemonNode node = o as LemonNode;
            folder = node.Node as InquiryTableFolder;

            TreeView tree = ((TreeNode)node).TreeView;
            tree.LabelEdit = true;
            // The handler is attached for each rename and removed in TreeView_AfterLabelEdit, so
            // each edit is handled once by this instance.
            tree.AfterLabelEdit += new NodeLabelEditEventHandler(TreeView_AfterLabelEdit);
            ((TreeNode)node).BeginEdit();
        }
        private void TreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // WinForms gives a null label when the text was not changed or the edit was cancelled;
            // in that case nothing is saved.
            if (folder != null && e.Label != null && !string.IsNullOrEmpty(e.Label.Trim()))
            {
                // Names of up to 49 characters are accepted, so a label of exactly 50 characters
                // is already rejected.
                if (e.Label.Length < 50)
                {
                    string oldName = folder.Name;
                    folder.Name = e.Label;
                    try
                    {
                        folder.Save();
                    }
                    catch (Exception ex)
                    {
                        LogRecorder.WriteError(new LogMessage("调查表文件夹重命名出错。", ex));
                        SysMessageBox.ShowWarning(ex.Message, "提示");
                        // A failed save puts the old name back, as the tree label reverts.
                        folder.Name = oldName;
                        e.CancelEdit = true;
                    }
                }
                else
                {
                    SysMessageBox.ShowError("文件夹名请输入50字以内。", "提示");
                    e.CancelEdit = true;
                }
            }
            else
            {
                if (e.Label != null)
                {
                    // A blank or whitespace-only label is rejected by cancelling the edit, with no
                    // message.
                    e.CancelEdit = true;
                }
            }
            // This cleanup runs on every path, including after a failed save.
            TreeView tree = sender as TreeView;
            tree.AfterLabelEdit -= new NodeLabelEditEventHandler(TreeView_AfterLabelEdit);
            tree.LabelEdit = false;
        }
        #endregion
    }
}
