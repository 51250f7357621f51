/*
 * Tests the manager's second tab, where inquiry items are listed, added, edited, checked and
 * deleted. Seed writes items straight into the store. OpenItemTab selects the tab, and List and
 * Rows read the private ListView inside CtrlInquiryItemManager. Edit arms a handler for
 * FrmInquiryItemEditor before a toolbar click opens it, and the tests compare the rows with
 * Stored. The last test covers PairMap, which links objects in pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using Stubs;
using Xunit;
using ZENROVIA.Audit.Budget.Contracts.DTO;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.UI;

namespace Investigation.Tests
{
    public class ItemTabTests : StoreTest
    {
        private static void Seed(string id, string content, string title, int type)
        {
            // Creator and time are fixed so that a whole row's text can be compared.
            new XmlBudgetService().UpdateInquiryItem(new InquiryItemDTO { InquiryItemId = id, Content = content, Title = title, Creator = "amy", CreateTime = "2020-01-01", SurveyType = type });
        }

        /// <summary>
        /// Opens the manager on its 项维护 tab.
        /// </summary>
        private static FrmInquiryTableManager OpenItemTab()
        {
            FrmInquiryTableManager frm = OpenManager();
            XtraTabControl tabs = Field<XtraTabControl>(frm, "xtraTabControl");
            // Index 1 is the 项维护 tab; StartTests checks the tab order.
            tabs.SelectedTabPage = tabs.TabPages[1];
            return frm;
        }

        private static ListView List(FrmInquiryTableManager frm)
        {
            return Field<ListView>(Field<CtrlInquiryItemManager>(frm, "ctrlInquiryItemManager1"), "itemsView");
        }

        /// <summary>
        /// Each row as its cells joined with '|'.
        /// </summary>
        private static List<string> Rows(FrmInquiryTableManager frm)
        {
            // The cells are, in order, content, title, type name, creator and create time, as the
            // first test shows.
            return List(frm).Items.Cast<ListViewItem>()
                .Select(r => string.Join("|", r.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();
        }

        private static void Edit(string content, string title, string button)
        {
            // The editor is shown modally, so this must run before the click that opens it; a null
            // argument leaves that box as the editor filled it.
            OnDialog<FrmInquiryItemEditor>(f =>
            {
                if (content != null) Field<TextBox>(f, "txtContent").Text = content;
                if (title != null) Field<TextBox>(f, "txtTitle").Text = title;
                ClickButton(f, button);
            });
        }

        private static void ClickHeader(ListView list, int column)
        {
            // OnColumnClick is protected, so it is called by reflection; it raises ColumnClick
            // just as a header click would.
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(list, new object[] { new ColumnClickEventArgs(column) });
        }

        [Fact]
        public void TabListsStoredItemsOfChosenTypeSortedByClickedHeader()
        {
            Seed("a", "甲", "t2", 0);
            Seed("b", "乙", "t1", 0);
            Seed("c", "丙", "t3", 1);
            FrmInquiryTableManager frm = OpenItemTab();

            // Only the two type 0 items show, with their type written as 内部控制项.
            Assert.Equal(new[] { "甲|t2|内部控制项|amy|2020-01-01", "乙|t1|内部控制项|amy|2020-01-01" }, Rows(frm));
            // Column 1 is the title: the first click sorts t1 before t2, and the second click
            // reverses that order.
            ClickHeader(List(frm), 1);
            Assert.Equal(new[] { "乙", "甲" }, Rows(frm).Select(r => r.Split('|')[0]));
            ClickHeader(List(frm), 1);
            Assert.Equal(new[] { "甲", "乙" }, Rows(frm).Select(r => r.Split('|')[0]));

            // Setting the combo's EditValue reloads the list, leaving only the type 1 item.
            Field<BarEditItem>(frm, "comBox").EditValue = SurveyType.InternalControlTestSurvey;
            Assert.Equal(new[] { "丙|t3|内部控制测试项|amy|2020-01-01" }, Rows(frm));
        }

        [Fact]
        public void NewAddsRowAndStoresItemOnOkOnly()
        {
            FrmInquiryTableManager frm = OpenItemTab();
            Field<BarEditItem>(frm, "comBox").EditValue = SurveyType.InternalControlTestSurvey;

            // Cancelling adds neither a row nor a stored item.
            Edit("问题", "标题", "取消");
            ClickToolbar(frm, "新建");
            Assert.Empty(Rows(frm));
            Assert.Empty(Stored.Items);

            // One second of slack, so that a create time written without fractions of a second
            // still falls in range.
            DateTime before = DateTime.Now.AddSeconds(-1);
            Edit("问题", "标题", "确定");
            ClickToolbar(frm, "新建");
            InquiryItemDTO dto = Stored.Items.Single();
            // The new row and item take the chosen type, the signed-in user (the OS user name) as
            // creator, and a Guid as id.
            Assert.Equal(new[] { "问题|标题|内部控制测试项|" + Environment.UserName + "|" + dto.CreateTime }, Rows(frm));
            Assert.Equal(new object[] { "问题", "标题", 1, Environment.UserName }, new object[] { dto.Content, dto.Title, dto.SurveyType, dto.Creator });
            Assert.InRange(DateTime.Parse(dto.CreateTime), before, DateTime.Now);
            Assert.True(Guid.TryParse(dto.InquiryItemId, out Guid id));
        }

        [Fact]
        public void ModifyChangesHighlightedRowAndStoreOnOkOnly()
        {
            Seed("a", "甲", "t1", 0);
            Seed("b", "乙", "t2", 0);
            FrmInquiryTableManager frm = OpenItemTab();
            // Modify acts on the selected row; Items[1] is item b.
            List(frm).Items[1].Selected = true;

            Edit("改", "新", "取消");
            ClickToolbar(frm, "修改");
            Assert.Equal("乙", Stored.Items.Single(i => i.InquiryItemId == "b").Content);

            Edit("改", "新", "确定");
            ClickToolbar(frm, "修改");
            // Only b changes, and only its content and title; its creator, time and type stay as
            // seeded.
            Assert.Equal(new[] { "甲|t1", "改|新" }, Rows(frm).Select(r => string.Join("|", r.Split('|').Take(2))));
            InquiryItemDTO b = Stored.Items.Single(i => i.InquiryItemId == "b");
            Assert.Equal(new object[] { "改", "新", "amy", "2020-01-01", 0 }, new object[] { b.Content, b.Title, b.Creator, b.CreateTime, b.SurveyType });
            Assert.Equal("甲", Stored.Items.Single(i => i.InquiryItemId == "a").Content);
        }

        [Fact]
        public void EditorRefusesEmptyContentAndStays()
        {
            Seed("a", "甲", "t1", 0);
            FrmInquiryTableManager frm = OpenItemTab();
            List(frm).Items[0].Selected = true;
            bool stays = false;
            OnDialog<FrmInquiryItemEditor>(f =>
            {
                Field<TextBox>(f, "txtContent").Text = "  ";
                ClickButton(f, "确定");
                // Lets the OK click's handling finish before the form's state is read.
                Application.DoEvents();
                // The editor stays open with no DialogResult set; the cancel click then closes it
                // so that ClickToolbar can return.
                stays = f.Visible && f.DialogResult == DialogResult.None;
                ClickButton(f, "取消");
            });
            ClickToolbar(frm, "修改");

            Assert.True(stays);
            Assert.Equal(new[] { "请输入项内容。" }, Messages);
            Assert.Equal("甲", Rows(frm).Single().Split('|')[0]);
            Assert.Equal("甲", Stored.Items.Single().Content);
        }

        [Fact]
        public void DeleteRemovesCheckedItemsAfterConfirmation()
        {
            Seed("a", "甲", "t1", 0);
            Seed("b", "乙", "t2", 0);
            FrmInquiryTableManager frm = OpenItemTab();

            // Delete works on checked rows, not on the selected one; with none checked it only
            // shows a message.
            ClickToolbar(frm, "删除");
            Assert.Equal(new[] { "请勾选要删除的项。" }, Messages);
            Assert.Equal(2, Stored.Items.Count);

            List(frm).Items[0].Checked = true;
            // Declined, so both rows and both items remain.
            Reply = DialogResult.No;
            ClickToolbar(frm, "删除");
            Assert.Equal(2, Rows(frm).Count);
            Assert.Equal(2, Stored.Items.Count);

            Reply = DialogResult.Yes;
            ClickToolbar(frm, "删除");
            // The question counts the checked rows, here 1.
            Assert.Equal("确定删除勾选的1项吗？", Messages.Last());
            Assert.Equal("乙", Rows(frm).Single().Split('|')[0]);
            Assert.Equal("b", Stored.Items.Single().InquiryItemId);
        }

        [Fact]
        public void SelectAllChecksEveryRowAndClearAllUnchecksThem()
        {
            Seed("a", "甲", "t1", 0);
            Seed("b", "乙", "t2", 0);
            FrmInquiryTableManager frm = OpenItemTab();
            // One row is checked beforehand, so 全选 must check the rest and 全清 must clear all of
            // them.
            List(frm).Items[0].Checked = true;

            ClickToolbar(frm, "全选");
            Assert.All(List(frm).Items.Cast<ListViewItem>(), r => Assert.True(r.Checked));
            ClickToolbar(frm, "全清");
            Assert.All(List(frm).Items.Cast<ListViewItem>(), r => Assert.False(r.Checked));
        }

        [Fact]
        public void PairMapKeepsEachObjectInOnePairAndRemovesBothSides()
        {
            PairMap map = new PairMap();
            // item and row become a pair.
            map.AddPair("item", "row");
            // Ignored, since item already has a pair.
            map.AddPair("item", "other");
            // Also ignored, since row already has a pair; the assert shows item and row still
            // linked and other unpaired.
            map.AddPair("other", "row");
            Assert.Equal(new object[] { "row", "item", null }, new[] { map.GetPair("item"), map.GetPair("row"), map.GetPair("other") });

            // Removing either side also clears the link from the other side.
            map.Remove("row");
            Assert.Null(map.GetPair("item"));
            map.AddPair("item", "row");
            map.Remove("item");
            Assert.Null(map.GetPair("row"));
        }
    }
}
