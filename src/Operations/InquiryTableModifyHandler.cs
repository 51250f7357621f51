/*
 * Tree-menu handler that puts the inquiry table manager form into edit mode and then selects the
 * clicked table's node. Nodes that are not inquiry tables are ignored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENROVIA.Common.PermissionTree;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.UI;

namespace ZENROVIA.Audit.Investigation.Operations
{
    class InquiryTableModifyHandler : IOperationHandle
    {
        List<KeyValue> _params = new List<KeyValue>();
        public List<KeyValue> Params { get { return _params; } }

        #region IOperationHandle 成员
        public void Handle(object o, EventArgs e)
        {
            LemonNode node = o as LemonNode;
            InquiryTable inquiryTable = node.Node as InquiryTable;
            if (inquiryTable == null) return;

            // The sender is used both as a LemonNode and as a TreeNode.
            TreeView tree = ((TreeNode)o).TreeView;
            FrmInquiryTableManager frm = tree.FindForm() as FrmInquiryTableManager;
            frm.BeginEdit();

            tree.SelectedNode = (TreeNode)o;
        }

        #endregion
    }
}
