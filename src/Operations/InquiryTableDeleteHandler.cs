/*
 * Tree-menu handler that deletes the inquiry table behind the clicked node after the user
 * confirms. If the table is open in the manager form's editor, a different question is asked, and
 * the editor is closed before the delete.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.Common.PermissionTree;
using System.Windows.Forms;
using ZENROVIA.Plover.Forms.MessageBox;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.UI;

namespace ZENROVIA.Audit.Investigation.Operations
{
    class InquiryTableDeleteHandler : IOperationHandle
    {
        private List<KeyValue> _params = new List<KeyValue>();
        #region IOperationHandle 成员
        public List<KeyValue> Params { get { return _params; } }
        #endregion
        #region IOperationHandle 成员
        /// <summary>
        /// 调查表删除
        /// </summary>
        public void Handle(object o, EventArgs e)
        {
            InquiryTable inquiryTable = ((LemonNode)o).Node as InquiryTable;
            // Nodes that are not inquiry tables are ignored.
            if (inquiryTable == null) return;

            FrmInquiryTableManager frm = ((TreeNode)o).TreeView.FindForm() as FrmInquiryTableManager;
            if (frm.TabControlHasSelectedPage(inquiryTable))
            {
                if (DialogResult.Yes == SysMessageBox.ShowQuestion("该表正在编辑，是否删除？"))
                {
                    // The editor page is removed first, then the table is deleted.
                    frm.RemoveTableEditor();
                    inquiryTable.Delete();
                }
                // Returns here whatever the answer, so the ordinary confirmation below is never
                // shown for a table that is open in the editor.
                return;
            }
            if (SysMessageBox.ShowQuestion("确定删除“" + inquiryTable.Title + "”吗？") == DialogResult.Yes)
            {
                inquiryTable.Delete();
            }
        }
        #endregion
    }
}
