/*
 * Tree-menu handler that asks the inquiry table manager form hosting the clicked node to add a new
 * table of the form's current survey type.
 */
using System;
using System.Collections.Generic;
using ZENROVIA.Common.PermissionTree;
using ZENROVIA.Audit.Investigation.UI;
using ZENROVIA.Audit.Investigation.BusinessObject;
namespace ZENROVIA.Audit.Investigation.Operations
{
    class InquiryTableAddHandler : IOperationHandle
    {
        List<KeyValue> _params = new List<KeyValue>();
        #region IOperationHandle 成员
        public List<KeyValue> Params { get { return _params; } }
        /// <summary>
        /// 新建调查表
        /// </summary>
        public void Handle(object o, EventArgs e)
        {
            // The sender must be a LemonNode whose tree sits on a FrmInquiryTableManager;
            // otherwise a null reference is thrown.
            LemonNode node = o as LemonNode;
            FrmInquiryTableManager frm = node.TreeView.FindForm() as FrmInquiryTableManager;
            frm.AddNewInquiryTable(frm.SurverType);
        }
        #endregion
    }
}
