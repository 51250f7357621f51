/*
 * Lets users maintain survey tables and their question items for a survey type chosen on the
 * toolbar. Changing the type in the combo box runs InitInquiryTableTree. That refreshes the
 * folder/table tree and the item manager, then caches the item manager's collection in
 * allInquiryItems. Each InquiryTableView editor opened in tableControl receives that collection.
 * Selecting a table in the tree opens its editor, but the current editor must first agree to close
 * through CloseEditor. Toolbar enabling and visibility follow the selected tree node, the selected
 * editor page and the outer tab, and preview and Word export both build a survey from the edited
 * table with NewSurvey.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Audit.Investigation.Operations;
using ZENROVIA.Audit.Investigation.UI.SurveyControls;

using ZENROVIA.Plover.Forms.UIBase;
using ZENROVIA.Plover.Forms.MessageBox;
using ZENROVIA.Plover.Log;
using ZENROVIA.Plover.Forms.Progress;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using ZENROVIA.Common.PermissionTree;
using DevExpress.XtraTab;
using System.Data;
using ZENROVIA.Office.Core;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;
using System.Drawing;

namespace ZENROVIA.Audit.Investigation.UI
{
	/// <summary>
	/// FrmInquiryTableManager 的摘要说明。
	/// </summary>
	public class FrmInquiryTableManager : FrmHeaderContainer
    {
        /// <summary>
        /// Every question item of the current survey type: the 项维护 tab's collection, so items
        /// made, changed or deleted there reach the next table editor. It is taken again whenever
        /// the type changes and handed to each new table editor.
        /// </summary>
        IInquirySet allInquiryItems;    // 调查表所有项

		/// <summary>
		/// Created in the Load handler rather than in InitializeComponent and docked into
		/// mainContainer.Panel1. InitInquiryTableTree calls RefreshTree on it, so InitInquiryTable
		/// must run after Load.
		/// </summary>
		private InquiryTableTree inquiryTableTree;
        #region 成员变量
        
        /// <summary>
        /// Outer tabs: tabPageTable (表维护) holds the tree and editors, and xtraTabPage2 (项维护) holds
        /// the item manager. Switching between them swaps which toolbar buttons are visible.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage tabPageTable;
        private DevExpress.XtraEditors.SplitContainerControl mainContainer;
        /// <summary>
        /// Holds the table editor pages with their tab headers hidden, so only the selected page
        /// shows. The open and create paths close the selected editor before adding another.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tableControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private BarManager barManager1;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarStaticItem lbTableType;
        /// <summary>
        /// Its EditValue holds a SurveyType value that InitInquiryTableTree unboxes directly, so
        /// every item placed in ImageComBox must carry a SurveyType as its Value.
        /// </summary>
        protected BarEditItem comBox;
        private CtrlInquiryItemManager ctrlInquiryItemManager1;
       
        protected DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox ImageComBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private BarButtonItem btnCreateTable;
        private BarButtonItem barBtnTableProperty;
        private BarButtonItem barBtnDelete;
        private BarButtonItem btnCreateItem;
        private BarButtonItem btnModifyItem;
        private BarButtonItem btnDelItem;
        private BarButtonItem barBtnTableSave;
        private BarButtonItem barBtnTablePreview;
        private BarButtonItem btnSaveAsTable;
        private BarButtonItem barButtonItem1;
        private BarButtonItem btnSelectAll;
        private BarButtonItem btnClearAll;

        /// <summary>
        /// 容器。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The type given to new tables. InitInquiryTableTree assigns it only after a refresh
        /// succeeds, so after a failed load it keeps the previous type.
        /// </summary>
        private SurveyType surveyType;
        private string flag;
        /// <summary>
        /// Stays false until InitInquiryTable has filled the combo box, so comBox_EditValueChanged
        /// ignores value changes made during form construction and setup.
        /// </summary>
        protected bool loadOver = false;
        #endregion

        #region 构造函数

        /// <summary>
        /// Builds only the designer controls. The tree is created in the Load handler and the type
        /// list is filled by InitInquiryTable, which callers must run after the form has loaded.
        /// </summary>
        public FrmInquiryTableManager()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 类型
        /// </summary>
        public SurveyType SurverType
        {
            get { return surveyType; }
            // Setting this does not refresh the tree or the item list; only the combo box path in
            // InitInquiryTableTree reloads data for a type.
            set { surveyType = value; }
        }

        /// <summary>
        /// 标志位
        /// </summary>
        public string Flag
        {
            get { return flag; }
            set { flag = value; }
        }
        #endregion

        #region 窗体设计

        /// <summary>
        /// For the NoneBorderGray style the splitter uses the default look with zero panel padding.
        /// For other styles the skin assembly is registered and SpliterSkin_Blue is applied to the
        /// splitter alone.
        /// </summary>
        protected override void InitStyle()
        {
            base.InitStyle();

            if (base.FormStyle == EnumFormStyles.NoneBorderGray)
            {
                mainContainer.LookAndFeel.UseDefaultLookAndFeel = true;
                mainContainer.Panel1.Padding = new Padding(0);
                mainContainer.Panel2.Padding = new Padding(0);
            }
            else
            {
                // The skin assembly is registered before the skin name is assigned on the next
                // lines, so the name can resolve to a registered skin.
                DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(SpliterSkin).Assembly);	//调用Spliter换肤
                mainContainer.LookAndFeel.UseDefaultLookAndFeel = false;
                mainContainer.LookAndFeel.SkinName = "SpliterSkin_Blue";
            }
        }

        #endregion

        #region 子调用方法
       
        /// <summary>
        /// 调查表编辑。
        /// </summary>
        /// <returns></returns>
        public virtual void InitInquiryTable()
        {
            //设置调查表类型
                //默认都有
                SurverType = SurveyType.InternalControlSurvey;

                // Both combo items carry SurveyType enum values. This is what lets
                // InitInquiryTableTree cast comBox.EditValue back to SurveyType.
                DevExpress.XtraEditors.Controls.ImageComboBoxItem item1 = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
                item1.Value = ZENROVIA.Audit.Investigation.BusinessObject.SurveyType.InternalControlSurvey;
                item1.Description = "内部控制调查表";                                                                
                DevExpress.XtraEditors.Controls.ImageComboBoxItem item2 = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
                item2.Value = ZENROVIA.Audit.Investigation.BusinessObject.SurveyType.InternalControlTestSurvey;
                item2.Description = "内部控制测试程序表";
                // Clearing first means a second call to InitInquiryTable replaces the two entries
                // instead of duplicating them.
                ImageComBox.Items.Clear();
                ImageComBox.Items.Add(item1);
                ImageComBox.Items.Add(item2);

            // loadOver is still false at this point, so the EditValueChanged event raised here
            // returns at once. The explicit InitInquiryTableTree call below then does the first
            // load without the progress window.
            comBox.EditValue = SurveyType.InternalControlSurvey;
            loadOver = true;
            InitInquiryTableTree();
        }


        /// <summary>
        /// 初始化调查表树
        /// </summary>
        protected void InitInquiryTableTree()
        {
            // Unboxing throws if EditValue is null or is not a SurveyType, so the combo box must
            // hold a value before this runs.
            SurveyType chosenType = (SurveyType)comBox.EditValue;
            // The tree and item list are refreshed before the type is taken and the item cache is
            // replaced by the item list's collection, so all reflect the newly chosen type, and a
            // failed load leaves the previous type for new tables.
            RefreshData(chosenType);
            SurverType = chosenType;

            allInquiryItems = ctrlInquiryItemManager1.InquiryItemCollection;  // 载入所有调查项
        }


		/// <summary>
		/// 添加新的调查表。
		/// </summary>
        public void AddNewInquiryTable(SurveyType surveyType)
		{
            // If an editor is open, the method tries to close it. If a page is still selected
            // afterwards (the editor refused, or the page is not an IEditor), no table is created.
            if (tableControl.SelectedTabPage != null)
            {
                RemoveCurrentEditor();
                if (tableControl.SelectedTabPage != null)
                    return;
            }


			// The new table's parent comes from the selected node, or from the first root node
			// when nothing is selected. Every tree node is cast to LemonNode, so the tree must
			// contain only LemonNode instances.
			TreeNode selectedNode = inquiryTableTree.SelectedNode;
			if (selectedNode == null) selectedNode = inquiryTableTree.Nodes[0];
			InquiryTableFolder parentFolder = ((LemonNode)selectedNode).Node as InquiryTableFolder;
			if (selectedNode == null) parentFolder = ((LemonNode)selectedNode.Parent).Node as InquiryTableFolder;
            // When the selected node holds a table rather than a folder, parentFolder is null and
            // nothing is created. SetUpToolBarForInquiryTableTree also disables the create button
            // for table nodes.
            if (parentFolder == null) return;

            InquiryTable inquiryTable = new InquiryTable();
            inquiryTable.SurveyType = surveyType;
            inquiryTable.Title = "新建表";
			inquiryTable.Parent = parentFolder;

			// The dialog edits the new object directly. On Cancel nothing is saved and the object
			// is discarded.
			FrmInquiryTableProperty frm = new FrmInquiryTableProperty(inquiryTable);
			frm.IsNew = true;
			if (DialogResult.OK == frm.ShowDialog())
			{
				// The table is saved first, then opened with isNew true so the editor counts as
				// unsaved. The new editor is then selected, and the following Save on it persists
				// its items.
				inquiryTable.Save();
				this.EditInquiryTable(inquiryTable, true);

                // 保存调查项。
                ((InquiryTableView)tableControl.SelectedTabPage).Save();
			}
		}

        /// <summary>
        /// 移除当前编辑器
        /// </summary>
        private void RemoveCurrentEditor()
        {
            // A selected page that is not an IEditor is left in place, and so is an editor whose
            // CloseEditor returns false. Callers inspect SelectedTabPage afterwards to learn
            // whether the close happened.
            IEditor editor = tableControl.SelectedTabPage as IEditor;
            if (editor != null && editor.CloseEditor())
            {
                tableControl.TabPages.Remove(tableControl.SelectedTabPage);
            }
        }

		/// <summary>
		/// 判断指定的调查表是否存在打开的页面
		/// </summary>
		/// <param name="inquiryTable"></param>
		/// <returns></returns>
		public bool TabControlHasSelectedPage(IInquiryTable inquiryTable)
		{
			// Returns whether an open editor for this table has unsaved changes, and false when no
			// editor is open for it. GetInquiryTableEditor also selects that editor's page as a
			// side effect.
			InquiryTableView tableView = GetInquiryTableEditor(inquiryTable);

			if (tableView != null)
			{
				return tableView.BoolChangeUnSave;
			}
			return false;
			
		}

        /// <summary>
        /// 编辑调查表，调整有预览内容。
        /// </summary>
        /// <param name="inquiryTable"></param>
        /// <param name="isNew"></param>
		internal void EditInquiryTable(IInquiryTable inquiryTable, bool isNew)
		{
			// 如果正在编辑该调查表，则激活该编辑器
			InquiryTableView existsEditor = GetInquiryTableEditor(inquiryTable);
			// An already open editor is simply brought forward; isNew is ignored in that case and
			// its unsaved flag is left as it was.
			if (existsEditor != null)
			{
				tableControl.SelectedTabPage = existsEditor;
				return;
			}

			// 关闭已经打开的编辑器
            if (tableControl.SelectedTabPage != null)
            {
                // As in AddNewInquiryTable, a page that is still selected after the close attempt
                // means the user kept the current editor, so the requested table is not opened.
                RemoveCurrentEditor();
                if (tableControl.SelectedTabPage != null) return;
            }


            // 载入所有调查项
            if (allInquiryItems == null)
                allInquiryItems = InquiryService.FindAllInquiryItems(inquiryTable.SurveyType);         

			// 打开编辑器
			InquiryTableView newView = new InquiryTableView(inquiryTable, allInquiryItems);
			// A new table starts flagged as changed-but-unsaved; tables opened from the tree start
			// clean.
			newView.changedNotSave = isNew;

			// Adding the page and selecting it fire tableControl's ControlAdded and
			// SelectedPageChanged handlers, which enable the save, preview and save-as buttons.
			tableControl.TabPages.Add(newView);
            tableControl.SelectedTabPage = newView;
		}
	
		/// <summary>
        /// 查找正在编辑指定调查表的编辑器，找到就激活，并返回编辑器，否则就返回null。
        /// </summary>
        /// <param name="inquiryTable">指定的调查表。</param>
        /// <returns>调查表编辑器。</returns>
        internal InquiryTableView GetInquiryTableEditor(IInquiryTable inquiryTable)
		{
            // Scans the pages linearly and matches on IInquiryTable.Equals against each editor's
            // OriginalInquiryTable. So "the same table" means whatever that Equals implementation
            // decides, and the matching page is selected before it is returned.
            foreach (XtraTabPage view in tableControl.TabPages)
            {
                if ((view is InquiryTableView) && inquiryTable.Equals(((InquiryTableView)view).OriginalInquiryTable))
                {
                    tableControl.SelectedTabPage = view;
                    return (InquiryTableView)view;
                }
            }

			return null;
		}

		/// <summary>
		/// 开始编辑选中的调查表属性。
		/// </summary>
        public void BeginEdit()
        {
            // The clone is what the property dialog edits, so cancelling the dialog leaves the
            // edited table untouched.
            IInquiryTable editedTable = GetEditedInquiryTable();
            if (null == editedTable) return;

            InquiryTable copyOfEditedTable = (InquiryTable)editedTable.Clone();
            System.Windows.Forms.Form frm = new FrmInquiryTableProperty(copyOfEditedTable);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // editedTable came from the selected editor, so this lookup finds that same editor
                // and keeps it selected.
                InquiryTableView tableView = GetInquiryTableEditor(editedTable);
                // The editor receives the edited copy before its properties are copied back onto
                // editedTable below.
                tableView.ChangeInquiryItem(copyOfEditedTable);

                // 调查表的属性通过复制操作直接应用在修改的表上。如果是new InquiryTable()会导致GetEditedInquiryTable()获取新的表的属性，而老的表看不到修改；如果引用的类型发生修改，可能导致无法预料的问题。
                // 目前都是对象引用，临时new的对象最后的属性应用方式没问题。
                editedTable.SurveyType = copyOfEditedTable.SurveyType;
                editedTable.Memo = copyOfEditedTable.Memo;
                editedTable.DepartmentList = copyOfEditedTable.DepartmentList;
                editedTable.Author = copyOfEditedTable.Author;
                editedTable.SurveyAuditItems = copyOfEditedTable.SurveyAuditItems;
                editedTable.SurveyConclusion = copyOfEditedTable.SurveyConclusion;
                // The title is copied last and mirrored into the page text, so the page shows the
                // new name.
                editedTable.Title = copyOfEditedTable.Title;
                ((XtraTabPage)tableControl.SelectedTabPage).Text = editedTable.Title;
            }
        }

		/// <summary>
		/// 获取当前正在编辑的调查表。
		/// </summary>
		/// <returns></returns>
		private IInquiryTable GetEditedInquiryTable()
		{
            // Returns null when no page is selected or the page is not an editor. Otherwise it
            // returns the editor's EditedInquiryTable, not its OriginalInquiryTable.
            if (tableControl.SelectedTabPage == null || !(tableControl.SelectedTabPage is InquiryTableView))
				return null;
            else
                return ((InquiryTableView)tableControl.SelectedTabPage).EditedInquiryTable;
		}

		/// <summary>
		/// 移除正在编辑的调查表编辑器。
		/// </summary>
		public void RemoveTableEditor()
		{
            // Unlike RemoveCurrentEditor, this removes the selected page without calling
            // CloseEditor, so the editor gets no chance to keep unsaved changes.
            if(tableControl.TabPages.Count > 0) tableControl.TabPages.Remove(tableControl.SelectedTabPage);
        }
        #endregion

        #region 菜单和工具条控制
       
            /// <summary>
            /// 当调查表编辑器选中时，设置工具条。
            /// </summary>
            private void SetUpToolBarForInquiryTableEditor()
            {
                // Save, preview and save-as depend only on whether the selected page is a table
                // editor; this runs on every page add, remove and selection change.
                if (tableControl.SelectedTabPage != null && tableControl.SelectedTabPage is InquiryTableView)
                {
                    barBtnTableSave.Enabled = true;
                    barBtnTablePreview.Enabled = true;
                    btnSaveAsTable.Enabled = true;
                }
                else
                {
                    barBtnTableSave.Enabled = false;
                    barBtnTablePreview.Enabled = false;
                    btnSaveAsTable.Enabled = false;
                }
            }

            /// <summary>
            /// 当调查表树选中是，设置工具条状态。
            /// </summary>
            private void SetUpToolBarForInquiryTableTree()
            {
                // With a table node selected, creating is disabled while property and delete are
                // enabled. For any other node, create is enabled (and left as it was when nothing
                // is selected), property is disabled, and the editor buttons are switched off.
                if (inquiryTableTree.SelectedNode != null &&
                    ((LemonNode)inquiryTableTree.SelectedNode).Node is InquiryTable)
                {
                    btnCreateTable.Enabled = false;
                    barBtnTableProperty.Enabled = true;
                    barBtnDelete.Enabled = true;
                }
                else
                {
                    if (inquiryTableTree.SelectedNode != null)
                    {
                        btnCreateTable.Enabled = true;
                    }
                    barBtnTableProperty.Enabled = false;
                    barBtnDelete.Enabled = true;
                    barBtnTableSave.Enabled = false;
                    barBtnTablePreview.Enabled = false;
                    btnSaveAsTable.Enabled = false;
                }
            }
        #endregion
        #region Private Methods
        /// <summary>
        /// The tree-selection path uses this overload, so tables opened from the tree start without
        /// the unsaved flag.
        /// </summary>
        internal void EditInquiryTable(IInquiryTable inquiryTable)
        {
            EditInquiryTable(inquiryTable, false);
        }

        /// <summary>
        /// Reloads the tree and then the item manager for the given type. An exception from either
        /// propagates to InitInquiryTableTree's caller before the type or the item cache change.
        /// </summary>
        private void RefreshData(SurveyType surveyType)
        {
            inquiryTableTree.RefreshTree(surveyType);
            ctrlInquiryItemManager1.RefreshItems(surveyType);
        }
        #endregion

        #region 只针对word内部控制调查表，在预览，打印那加入个菜单另存为
        /// <summary>
        /// 内部控制调查与测试表另存为Word文件
        /// </summary>
        private void SaveAsToWord(ISurvey survey, string deptName, string budgetYear)
        {
            // Copies the survey items into a DataTable, asks for a target .doc path, and writes a
            // title, a department/year line, and each item's content and answers through the Word
            // wrapper.
            string title = survey.Title;
            DataTable dt = new DataTable();
            dt.Columns.Add("Content", typeof(string));
            dt.Columns.Add("Score", typeof(string));
            dt.Columns.Add("Answer", typeof(string));
            // The Answers column is typed object so the answer list can be stored whole and cast
            // back to a list when the rows are written.
            dt.Columns.Add("Answers", typeof(object));
        
            foreach (ISurveyItem item in survey.Items)
            {
                DataRow row = dt.NewRow();
                row["Content"] = item.Content;
                row["Score"] = item.Score;
                row["Answer"] = item.Answer;
                row["Answers"] = item.Answsers;
                dt.Rows.Add(row);
            }

            // If the save dialog is cancelled, Word is never started and the method returns
            // without output.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "调查报告|*.doc";
            sfd.FileName = survey.Title;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                //打开进度条
                ZENROVIA.Plover.Forms.Progress.StaticProgress.Show("正在生成，请稍候......");
                // The Word object is obtained before the try block so that the outer catch can
                // call Quit on it.
                ZENROVIA.Office.Word.IWord wordApp = OfficeFactory.GetWordObject(); 
                string filename = sfd.FileName;  //另存为

                try
                {
                    wordApp.New("", false, false);
                    wordApp.DisabledCheckSpelling();
                    try
                    {

                        // Title style: centred 16-point bold 黑体. The properties set here persist
                        // into later writes until they are changed again.
                        wordApp.Style.Alignment = ZENROVIA.Office.Word.Alignment.Center;
                        wordApp.Style.FontSize = 16;
                        wordApp.Style.Bold = true;
                        wordApp.Style.Italic = false;
                        wordApp.Style.Underline = false;
                        wordApp.Style.FontName = "黑体";
                        wordApp.Write(title + "\r\n");
                        wordApp.WriteParagraph();

                        // Null or empty values become blanks. For example, the save-as button
                        // passes null for both, which yields "部门: \t预算年份: ".
                        string deptAndYear = "部门: " + (string.IsNullOrEmpty(deptName) ? "" : deptName)    + "\t预算年份: " + (string.IsNullOrEmpty(budgetYear) ? "" : budgetYear);
                        wordApp.Style.Alignment = ZENROVIA.Office.Word.Alignment.Left;
                        wordApp.Style.FontSize = 12;
                        wordApp.Style.Bold = true;
                        wordApp.Style.Italic = false;
                        wordApp.Style.Underline = false;
                        wordApp.Style.FontName = "黑体";
                        wordApp.Write(deptAndYear + "\r\n");
                        wordApp.WriteParagraph();
                        // Each row writes its content in bold 12-point 仿宋_GB2312 as its own
                        // paragraph, followed by a non-bold paragraph with its answers.
                        foreach (DataRow r in dt.Rows)
                        {
                            string content = r["Content"].ToString();
                            wordApp.Style.FontSize = 12;
                            wordApp.Style.Bold = true;
                            wordApp.Style.FontName = "仿宋_GB2312";
                            wordApp.Write(content);
                            wordApp.WriteParagraph();

                            string answerText = "";
                            List<ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer.Answer> answers = r["Answers"] as List<ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer.Answer>;
                            for (int i = 0; i < answers.Count; i++)
                            {
                                // A BoolAnswer contributes a tab, its name, ":" and 是 or 否, for
                                // example "\tA:是\r\n" for a true answer named A. A StringAnswer
                                // contributes its Content, and any other answer type adds nothing.
                                if (answers[i] is ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer.BoolAnswer)
                                {
                                    ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer.BoolAnswer t = answers[i] as ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer.BoolAnswer;
                                    answerText += "\t" + answers[i].Name + ":" + (t.Answer ? "是" : "否") + "\r\n";
                                }
                                if (answers[i] is ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer.StringAnswer)
                                {
                                    ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer.StringAnswer t = answers[i] as ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer.StringAnswer;
                                    answerText += "\t" + answers[i].Name + ":" + t.Content + "\r\n";
                                }
                            }
                            // Only Bold is reset, so the answers keep the 12-point 仿宋_GB2312 font
                            // set for the content line.
                            wordApp.Style.Bold = false;
                            wordApp.Write(answerText);
                            wordApp.WriteParagraph();
                        }
                    }
                    catch (Exception ex)
                    {
                        // When writing fails, the partial document is still saved to the chosen
                        // file and Word is closed. The exception is then rethrown to the outer
                        // handler, which logs it and reports 生成失败.
                        wordApp.SaveAs(filename);
                        wordApp.Quit();
                        throw ex;
                    }

                    // Saving and quitting come before the progress window is hidden and before the
                    // user is told the file is ready.
                    wordApp.SaveAs(filename);
                    wordApp.Quit();
                    ZENROVIA.Plover.Forms.Progress.StaticProgress.Hide();

                    ZENROVIA.Plover.Forms.MessageBox.SysMessageBox.ShowInformation("生成成功！");
                    if (ZENROVIA.Plover.Forms.MessageBox.SysMessageBox.ShowQuestion("是否打开报告？") == System.Windows.Forms.DialogResult.Yes)
                    {
                        ZENROVIA.Plover.Forms.Progress.StaticProgress.Show("正在打开,请稍候...");
                        // The first Word object has already quit, so a fresh one is obtained to
                        // open the saved file.
                        wordApp = OfficeFactory.GetWordObject();
                        wordApp.Open(filename, true, true);
                        ZENROVIA.Plover.Forms.Progress.StaticProgress.Hide();
                    }


                }
                catch (Exception ex)
                {
                    //打印错误日志
                    ZENROVIA.Plover.Log.LogRecorder.WriteError(new ZENROVIA.Plover.Log.LogMessage("生成调查问卷失败。", ex));
                    //结束word进程
                    wordApp.Quit();
                    //结束进度条
                    ZENROVIA.Plover.Forms.Progress.StaticProgress.Hide();
                    //弹出提示框
                    ZENROVIA.Plover.Forms.MessageBox.SysMessageBox.ShowInformation("生成失败。");
                }

            }
        }
        #endregion

        #region Event Handlers

        private void FrmInquiryTableManager_Load(object sender, System.EventArgs e)
        {
            // The tree exists only from this point, so InitInquiryTable and everything that
            // reaches the tree depend on Load having run.
            inquiryTableTree = new InquiryTableTree();
            inquiryTableTree.Dock = System.Windows.Forms.DockStyle.Fill;

            inquiryTableTree.HideSelection = false;
            inquiryTableTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.inquiryTableTree_MouseDown);
            inquiryTableTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.inquiryTableTree_AfterSelect);

            // The first node is expanded only if the tree already has nodes when the form loads.
            if (inquiryTableTree.Nodes.Count > 0) inquiryTableTree.Nodes[0].Expand();

            mainContainer.Panel1.Controls.Add(this.inquiryTableTree);

            // Sets the initial button states before any selection exists: the editor buttons are
            // disabled, and create and property are switched off.
            SetUpToolBarForInquiryTableEditor();
            SetUpToolBarForInquiryTableTree();
        }

        private void inquiryTableTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Selects the node under the pointer for any mouse button; assigning SelectedNode
            // raises AfterSelect. A click on empty space keeps the current selection and only
            // refreshes the toolbar.
            TreeNode node = inquiryTableTree.GetNodeAt(e.Location);
            if (null != node) inquiryTableTree.SelectedNode = node;
            SetUpToolBarForInquiryTableTree();
        }

        private void inquiryTableTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // A table node opens, or reactivates, its editor. Any other node closes the current
            // editor so that no table is shown for a folder.
            InquiryTable inquiryTable = ((LemonNode)inquiryTableTree.SelectedNode).Node as InquiryTable;
            if (inquiryTable != null)
            {
                EditInquiryTable(inquiryTable);    
            }
            else
            {
                RemoveCurrentEditor();
                // If the editor refuses to close, it stays visible and the toolbar update below is
                // skipped.
                if (tableControl.SelectedTabPage != null) return;

                tableControl.SelectedTabPage = null;
            }
            SetUpToolBarForInquiryTableTree();
        }

        /// <summary>
        /// 树型改变时刷新界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void comBox_EditValueChanged(object sender, EventArgs e)
        {
            //窗口加载时也会触发事件,所以用loadOver区分是否已完成初始化
            if (!loadOver) return;
           
            // The progress window is hidden on both paths. A load failure is logged and shown; the
            // tree may show the previous type's data.
            StaticProgress.Show("正在加载数据，请稍候......");
            try
            {
                InitInquiryTableTree();
                StaticProgress.Hide();
            }
            catch (Exception ex)
            {
                StaticProgress.Hide();
                // The log entry uses the form's type name as its message and carries the
                // exception; the user sees only the exception text.
                LogRecorder.WriteError(new LogMessage(this.GetType().ToString(), ex));
                SysMessageBox.ShowError(ex.Message, "提示");
            }
        }

        /// <summary>
        /// 添加调查表点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreateTable_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // New tables take the type from the last successful load, which may differ from the
            // combo box if loading the newly chosen type failed.
            AddNewInquiryTable(SurverType);
        }


        /// <summary>
        /// 题性改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barBtnTableProperty_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BeginEdit();
        }

        private void barBtnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // ModelNode selections go to the table delete handler; any other node is treated as a
            // folder.
            if (inquiryTableTree.SelectedNode == null) return;

            //删除表操作
            if (inquiryTableTree.SelectedNode is ModelNode)
            {
                InquiryTableDeleteHandler handler = new InquiryTableDeleteHandler();
                handler.Handle(inquiryTableTree.SelectedNode, null);
            }

            //删除目录操作
            else
            {
                InquiryTableFolderDeleteHandler handler2 = new InquiryTableFolderDeleteHandler();
                handler2.Handle(inquiryTableTree.SelectedNode, null);
            }
        }

        private void btnCreateItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The item buttons, including select-all and clear-all below, delegate to the item
            // manager on the 项维护 tab.
            ctrlInquiryItemManager1.CreateItem();
        }

        private void btnModifyItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ctrlInquiryItemManager1.ModifyItem();
        }

        private void btnDelItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ctrlInquiryItemManager1.DelItem();
        }

        private void barBtnTableSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Does nothing unless the selected page is a table editor; otherwise it saves that
            // editor.
            if (tableControl.SelectedTabPage == null || !(tableControl.SelectedTabPage is InquiryTableView)) return;
            ((InquiryTableView)tableControl.SelectedTabPage).Save();
        }

        private void barBtnTablePreview_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IInquiryTable inquiryTable = GetEditedInquiryTable();
            if (null == inquiryTable) return;

            // The preview is built from the edited table's properties, shown in a modal window,
            // and disposed once the window closes.
            ISurvey survey = inquiryTable.NewSurvey();
            SurveyControl ctrl = new SurveyControl(survey);
            System.Windows.Forms.Form frm = new System.Windows.Forms.Form();
            frm.Size = new System.Drawing.Size(900, 600);
            frm.MinimumSize = new System.Drawing.Size(450, 300);
            frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            frm.Text = "预览-" + survey.Title;
            frm.ShowInTaskbar = false;
            frm.MinimizeBox = false;

            frm.Controls.Add(ctrl);
            ctrl.Dock = System.Windows.Forms.DockStyle.Fill;

            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnSaveAsTable_ItemClick(object sender, ItemClickEventArgs e)
        {
            IInquiryTable inquiryTable = GetEditedInquiryTable();
            if (null == inquiryTable) return;

            // Any answer other than Yes cancels the export before a survey is built.
            if (SysMessageBox.ShowQuestion("另存为Word之前请确保关闭所有的Word程序，是否继续？", "询问") != DialogResult.Yes)
            {
                return;
            }
            ISurvey survey = inquiryTable.NewSurvey();
            // No department or budget year is supplied, so both appear blank in the document's
            // second line.
            SaveAsToWord(survey,null,null);
        }

        private void tableControl_CloseButtonClick(object sender, EventArgs e)
        {
            // Removes the selected page directly without calling CloseEditor, so it bypasses the
            // editor's unsaved-change handling.
            tableControl.TabPages.Remove(tableControl.SelectedTabPage);
        }

        /// <summary>
        /// The added, removed and page-changed handlers all recompute the editor buttons from
        /// whichever page is now selected.
        /// </summary>
        private void tableControl_ControlAdded(object sender, ControlEventArgs e)
        {
            SetUpToolBarForInquiryTableEditor();
        }

        private void tableControl_ControlRemoved(object sender, ControlEventArgs e)
        {
            SetUpToolBarForInquiryTableEditor();
        }

        private void tableControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            SetUpToolBarForInquiryTableEditor();
        }

        private void xtraTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The table tab shows the table and editor buttons and hides the item buttons; the
            // item tab does the reverse.
            if (e.Page == tabPageTable)
            {
                btnCreateTable.Visibility = BarItemVisibility.Always;
                barBtnDelete.Visibility = BarItemVisibility.Always;
                barBtnTableProperty.Visibility = BarItemVisibility.Always;
                
                btnCreateItem.Visibility = BarItemVisibility.Never;
                btnModifyItem.Visibility = BarItemVisibility.Never;
                btnDelItem.Visibility = BarItemVisibility.Never;
                btnSelectAll.Visibility = BarItemVisibility.Never;
                btnClearAll.Visibility = BarItemVisibility.Never;

                barBtnTablePreview.Visibility = BarItemVisibility.Always;
                barBtnTableSave.Visibility = BarItemVisibility.Always;
                btnSaveAsTable.Visibility = BarItemVisibility.Always;
            }
            else
            {
                btnCreateTable.Visibility = BarItemVisibility.Never;
                barBtnDelete.Visibility = BarItemVisibility.Never;
                barBtnTableProperty.Visibility = BarItemVisibility.Never;
                
                btnCreateItem.Visibility = BarItemVisibility.Always;
                btnModifyItem.Visibility = BarItemVisibility.Always;
                btnDelItem.Visibility = BarItemVisibility.Always;
                btnSelectAll.Visibility = BarItemVisibility.Always;
                btnClearAll.Visibility = BarItemVisibility.Always;

                barBtnTablePreview.Visibility = BarItemVisibility.Never;
                barBtnTableSave.Visibility = BarItemVisibility.Never;
                btnSaveAsTable.Visibility = BarItemVisibility.Never;
            }
        }

        private void BtnSelectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            ctrlInquiryItemManager1.SelectAll();
        }

        private void BtnClearAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            ctrlInquiryItemManager1.ClearSelectedAll();
        }
        #endregion




		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns barManager1, which was created with it, so disposing components also
			// disposes the toolbar.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInquiryTableManager));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageTable = new DevExpress.XtraTab.XtraTabPage();
            this.mainContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.tableControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.ctrlInquiryItemManager1 = new ZENROVIA.Audit.Investigation.UI.CtrlInquiryItemManager();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.lbTableType = new DevExpress.XtraBars.BarStaticItem();
            this.comBox = new DevExpress.XtraBars.BarEditItem();
            this.ImageComBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.btnCreateTable = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnTableProperty = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnCreateItem = new DevExpress.XtraBars.BarButtonItem();
            this.btnModifyItem = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelItem = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnTableSave = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnTablePreview = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveAsTable = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnClearAll = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.tabPageTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainContainer)).BeginInit();
            this.mainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableControl)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageComBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Location = new System.Drawing.Point(0, 26);
            this.labDescription.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labDescription.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labDescription.Appearance.Options.UseFont = true;
            this.labDescription.Appearance.Options.UseForeColor = true;
            this.labTitle.Appearance.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTitle.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.labTitle.Appearance.Options.UseFont = true;
            this.labTitle.Appearance.Options.UseForeColor = true;
            this.labTitle.Size = new System.Drawing.Size(160, 22);
            this.labTitle.Text = "内部控制调查与测试表";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.xtraTabControl);
            this.panel1.Location = new System.Drawing.Point(0, 26);
            this.panel1.Size = new System.Drawing.Size(945, 495);
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.HeaderButtons = DevExpress.XtraTab.TabButtons.None;
            this.xtraTabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.tabPageTable;
            this.xtraTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl.Size = new System.Drawing.Size(945, 495);
            this.xtraTabControl.TabIndex = 1;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageTable,
            this.xtraTabPage2});
            this.xtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl_SelectedPageChanged);
            // 
            // tabPageTable
            // 
            this.tabPageTable.Controls.Add(this.mainContainer);
            this.tabPageTable.Name = "tabPageTable";
            this.tabPageTable.Size = new System.Drawing.Size(936, 463);
            this.tabPageTable.Text = "表维护";
            // 
            // mainContainer
            // 
            this.mainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainContainer.Location = new System.Drawing.Point(0, 0);
            this.mainContainer.Name = "mainContainer";
            this.mainContainer.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainContainer.Panel1.Text = "Panel1";
            this.mainContainer.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainContainer.Panel2.Controls.Add(this.tableControl);
            this.mainContainer.Panel2.Text = "Panel2";
            this.mainContainer.Size = new System.Drawing.Size(936, 463);
            this.mainContainer.SplitterPosition = 247;
            this.mainContainer.TabIndex = 0;
            // 
            // tableControl
            // 
            this.tableControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tableControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableControl.Location = new System.Drawing.Point(0, 0);
            this.tableControl.Name = "tableControl";
            this.tableControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tableControl.Size = new System.Drawing.Size(683, 463);
            this.tableControl.TabIndex = 0;
            this.tableControl.Text = "xtraTabControl1";
            this.tableControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tableControl_SelectedPageChanged);
            this.tableControl.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tableControl_ControlAdded);
            this.tableControl.CloseButtonClick += new System.EventHandler(this.tableControl_CloseButtonClick);
            this.tableControl.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tableControl_ControlRemoved);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.ctrlInquiryItemManager1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(775, 489);
            this.xtraTabPage2.Text = "项维护";
            // 
            // ctrlInquiryItemManager1
            // 
            this.ctrlInquiryItemManager1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlInquiryItemManager1.InquiryItemCollection = null;
            this.ctrlInquiryItemManager1.Location = new System.Drawing.Point(0, 0);
            this.ctrlInquiryItemManager1.Name = "ctrlInquiryItemManager1";
            this.ctrlInquiryItemManager1.Size = new System.Drawing.Size(775, 489);
            this.ctrlInquiryItemManager1.TabIndex = 0;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.CloseButtonAffectAllTabs = false;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.lbTableType,
            this.comBox,
            this.btnCreateTable,
            this.barBtnTableProperty,
            this.barBtnDelete,
            this.btnCreateItem,
            this.btnModifyItem,
            this.btnDelItem,
            this.barBtnTableSave,
            this.barBtnTablePreview,
            this.btnSaveAsTable,
            this.barButtonItem1,
            this.btnSelectAll,
            this.btnClearAll});
            this.barManager1.MaxItemId = 15;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.ImageComBox});
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lbTableType),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.comBox, "", false, true, true, 161),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnCreateTable, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnTableProperty, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnDelete, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnCreateItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnModifyItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnDelItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnTableSave, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barBtnTablePreview, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnSaveAsTable, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSelectAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnClearAll)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // lbTableType
            // 
            this.lbTableType.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbTableType.Caption = "表类型:";
            this.lbTableType.Id = 0;
            this.lbTableType.Name = "lbTableType";
            this.lbTableType.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // comBox
            // 
            this.comBox.Edit = this.ImageComBox;
            this.comBox.Id = 2;
            this.comBox.Name = "comBox";
            this.comBox.EditValueChanged += new System.EventHandler(this.comBox_EditValueChanged);
            // 
            // ImageComBox
            // 
            this.ImageComBox.AutoHeight = false;
            this.ImageComBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ImageComBox.Name = "ImageComBox";
            // 
            // btnCreateTable
            // 
            this.btnCreateTable.Caption = "新建";
            this.btnCreateTable.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCreateTable.Glyph")));
            this.btnCreateTable.Id = 3;
            this.btnCreateTable.Name = "btnCreateTable";
            toolTipTitleItem1.Text = "新建";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "新建表";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnCreateTable.SuperTip = superToolTip1;
            this.btnCreateTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateTable_ItemClick);
            // 
            // barBtnTableProperty
            // 
            this.barBtnTableProperty.Caption = "修改";
            this.barBtnTableProperty.Glyph = ((System.Drawing.Image)(resources.GetObject("barBtnTableProperty.Glyph")));
            this.barBtnTableProperty.Id = 4;
            this.barBtnTableProperty.Name = "barBtnTableProperty";
            toolTipTitleItem2.Text = "修改";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "修改表";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.barBtnTableProperty.SuperTip = superToolTip2;
            this.barBtnTableProperty.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTableProperty_ItemClick);
            // 
            // barBtnDelete
            // 
            this.barBtnDelete.Caption = "删除";
            this.barBtnDelete.Glyph = ((System.Drawing.Image)(resources.GetObject("barBtnDelete.Glyph")));
            this.barBtnDelete.Id = 5;
            this.barBtnDelete.Name = "barBtnDelete";
            toolTipTitleItem3.Text = "删除";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "删除表";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.barBtnDelete.SuperTip = superToolTip3;
            this.barBtnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDelete_ItemClick);
            // 
            // btnCreateItem
            // 
            this.btnCreateItem.Caption = "新建";
            this.btnCreateItem.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCreateItem.Glyph")));
            this.btnCreateItem.Id = 6;
            this.btnCreateItem.Name = "btnCreateItem";
            toolTipTitleItem4.Text = "新建";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "新建项";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnCreateItem.SuperTip = superToolTip4;
            this.btnCreateItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnCreateItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCreateItem_ItemClick);
            // 
            // btnModifyItem
            // 
            this.btnModifyItem.Caption = "修改";
            this.btnModifyItem.Glyph = ((System.Drawing.Image)(resources.GetObject("btnModifyItem.Glyph")));
            this.btnModifyItem.Id = 7;
            this.btnModifyItem.Name = "btnModifyItem";
            toolTipTitleItem5.Text = "修改";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "修改项";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnModifyItem.SuperTip = superToolTip5;
            this.btnModifyItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnModifyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnModifyItem_ItemClick);
            // 
            // btnDelItem
            // 
            this.btnDelItem.Caption = "删除";
            this.btnDelItem.Glyph = ((System.Drawing.Image)(resources.GetObject("btnDelItem.Glyph")));
            this.btnDelItem.Id = 8;
            this.btnDelItem.Name = "btnDelItem";
            toolTipTitleItem6.Text = "删除";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "删除项";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.btnDelItem.SuperTip = superToolTip6;
            this.btnDelItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnDelItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelItem_ItemClick);
            // 
            // barBtnTableSave
            // 
            this.barBtnTableSave.Caption = "保存";
            this.barBtnTableSave.Glyph = ((System.Drawing.Image)(resources.GetObject("barBtnTableSave.Glyph")));
            this.barBtnTableSave.Id = 9;
            this.barBtnTableSave.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S);
            this.barBtnTableSave.Name = "barBtnTableSave";
            toolTipTitleItem7.Text = "保存";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "保存表";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.barBtnTableSave.SuperTip = superToolTip7;
            this.barBtnTableSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTableSave_ItemClick);
            // 
            // barBtnTablePreview
            // 
            this.barBtnTablePreview.Caption = "预览";
            this.barBtnTablePreview.Glyph = ((System.Drawing.Image)(resources.GetObject("barBtnTablePreview.Glyph")));
            this.barBtnTablePreview.Id = 10;
            this.barBtnTablePreview.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F6);
            this.barBtnTablePreview.Name = "barBtnTablePreview";
            toolTipTitleItem8.Text = "预览";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "预览表";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.barBtnTablePreview.SuperTip = superToolTip8;
            this.barBtnTablePreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTablePreview_ItemClick);
            // 
            // btnSaveAsTable
            // 
            this.btnSaveAsTable.Caption = "另存为";
            this.btnSaveAsTable.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSaveAsTable.Glyph")));
            this.btnSaveAsTable.Id = 11;
            this.btnSaveAsTable.Name = "btnSaveAsTable";
            toolTipTitleItem9.Text = "另存为";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "另存为word文档";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.btnSaveAsTable.SuperTip = superToolTip9;
            this.btnSaveAsTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveAsTable_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Id = 12;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Caption = "全选";
            this.btnSelectAll.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.Glyph")));
            this.btnSelectAll.Id = 13;
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnSelectAll.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnSelectAll_ItemClick);
            // 
            // btnClearAll
            // 
            this.btnClearAll.Caption = "全清";
            this.btnClearAll.Glyph = ((System.Drawing.Image)(resources.GetObject("btnClearAll.Glyph")));
            this.btnClearAll.Id = 14;
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnClearAll.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnClearAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnClearAll_ItemClick);
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // FrmInquiryTableManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(945, 521);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmInquiryTableManager";
            this.Text = "内部控制调查与测试表";
            this.Load += new System.EventHandler(this.FrmInquiryTableManager_Load);
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.tabPageTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainContainer)).EndInit();
            this.mainContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableControl)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageComBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
