/*
 * Tests surveys made from an inquiry table, from the manager's preview and Save As down to the
 * Survey model, its control and its answers. Seed writes departments, items and table t1 into a
 * BudgetData and saves it, with each list field serialized by XmlSerializationHelper. The UI tests
 * open t1 by selecting it in the tree. The model tests build an InquiryTable from the seeded row,
 * make a survey with NewSurvey and change it. They then read it back from Stored through new
 * Survey(...).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Stubs;
using Xunit;
using ZENROVIA.Audit.Budget.Contracts.DTO;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;
using ZENROVIA.Audit.Investigation.UI;
using ZENROVIA.Audit.Investigation.UI.SurveyAnswerControl;
using ZENROVIA.Audit.Investigation.UI.SurveyControls;
using ZENROVIA.Plover.Utils;

namespace Investigation.Tests
{
    public class SurveyTests : StoreTest
    {
        /// <summary>
        /// Stores two departments and table t1 of the type with two items, a conclusion (a simple
        /// text and a choice) and the four default auditor fields.
        /// </summary>
        private static InquiryTableDTO Seed(SurveyType type)
        {
            BudgetData data = new BudgetData();
            data.Departments.Add(new Department { ID = "d1", Name = "财务处" });
            data.Departments.Add(new Department { ID = "d2", Name = "人事处" });
            // Creator "admin" is set on both items; AnswerKindsFollowReplyTypesAndTableTypes shows
            // that an item without a creator gets no default answers.
            data.Items.Add(new InquiryItemDTO { InquiryItemId = "i1", Content = "是否建立制度？", Creator = "admin", SurveyType = (int)type });
            data.Items.Add(new InquiryItemDTO { InquiryItemId = "i2", Content = "出纳是否分离？", Creator = "admin", SurveyType = (int)type });
            List<IntendedReply> conclusion = new List<IntendedReply>
            {
                new IntendedReply { Name = "总体评价", AnswerType = ReplyType.SimpleString },
                new IntendedReply { Name = "风险", AnswerType = ReplyType.Enum, OpertionValues = new List<string> { "高", "低" } }
            };
            // The table refers to its items by id, in order i1 then i2. The default auditor fields
            // of a new InquiryTable are serialized alongside the other lists.
            InquiryTableDTO table = new InquiryTableDTO
            {
                InquiryTableId = "t1", ParentId = "1", Title = "货币资金表", SurveyType = (int)type,
                InquiryItems = XmlSerializationHelper.Serialize<List<string>>(new List<string> { "i1", "i2" }),
                InquiryDept = XmlSerializationHelper.Serialize<List<Department>>(data.Departments),
                SurveyConclusion = XmlSerializationHelper.Serialize<List<IntendedReply>>(conclusion),
                SurveyAuditItems = XmlSerializationHelper.Serialize<List<SurveyAuditItem>>(new InquiryTable().SurveyAuditItems)
            };
            data.Tables.Add(table);
            data.Save();
            return table;
        }

        private static FrmInquiryTableManager OpenTable()
        {
            FrmInquiryTableManager frm = OpenManager();
            TreeView tree = Field<TreeView>(frm, "inquiryTableTree");
            // t1 is the only row under the root, so selecting it makes it the table the toolbar
            // works on.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            return frm;
        }

        /// <summary>
        /// Mono's Label draws nothing when it is lower than one line of its text.
        /// </summary>
        private static void AssertTall(Label label)
        {
            // The label text serves as the failure message, naming the label that was too low.
            Assert.True(label.Height >= TextRenderer.MeasureText(label.Text, label.Font).Height, label.Text);
        }

        [Fact]
        public void PreviewShowsHeaderAndItemsWithFillableAnswers()
        {
            Seed(SurveyType.InternalControlSurvey);
            FrmInquiryTableManager frm = OpenTable();
            string caption = null;
            SurveyControl ctrl = null;
            // OnDialog<Form> matches any visible form, the manager included; it works because the
            // timer first ticks in the preview's modal loop, when the preview is the newest open
            // form.
            OnDialog<Form>(f => { caption = f.Text; ctrl = Controls(f).OfType<SurveyControl>().Single(); f.Close(); });
            ClickToolbar(frm, "预览");

            Assert.Equal("预览-货币资金表", caption);
            // The first view is the header line, so ItemViews[1] and ItemViews[2] are items i1 and
            // i2.
            Assert.Equal(new[] { "预算单位：      预算年份:", "是否建立制度？", "出纳是否分离？" }, ctrl.ItemViews.Select(v => v.Content));
            AssertTall(Field<WrapLabel>(ctrl.ItemViews[1], "labelItemContent"));
            // Laying out text at zero width must not throw.
            Assert.Null(Record.Exception(() => new WrapLabel { Width = 0, Text = "x" }));
            Assert.Null(Record.Exception(() => new TitleControl { Width = 0, Text = "x" }));
            List<AnswerControl> answers = Field<List<AnswerControl>>(ctrl.ItemViews[2], "answerControlList");
            // A type 0 table gives each item two yes/no answers with these default names.
            Assert.Equal(new[] { "内控环节是否存在", "内控测试是否测试" }, answers.Cast<BoolAnswerControl>().Select(a => Field<Label>(a, "nameLabel").Text));

            int changes = 0;
            ctrl.SurveyChanged += delegate { changes++; };
            // Checking the radio alone does not change the survey; UpdateSurveyItemAnswer copies
            // the answer in and raises SurveyChanged once.
            Field<RadioButton>(answers[1], "yesRadioButton").Checked = true;
            ((SurveyItemControl)ctrl.ItemViews[2]).UpdateSurveyItemAnswer();
            Assert.Equal(1, changes);
            // Items[1] is item i2, shown by the view at index 2 since the header comes first.
            Assert.True(((BoolAnswer)Field<Survey>(ctrl, "survey").Items[1].Answsers[1]).Answer);
        }

        [Fact]
        public void SaveAsAsksThenWritesItemsWithAnswers()
        {
            Seed(SurveyType.InternalControlSurvey);
            FrmInquiryTableManager frm = OpenTable();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc");
            string shownName = null;
            OnDialog<Form>(f =>
            {
                // The save dialog's name box is its only editable combo.
                ComboBox name = Controls(f).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                shownName = name.Text;
                name.Text = file;
                ClickButton(f, "Save");
            });

            // Declining the Word warning stops before any dialog opens, so the handler stays armed
            // for the second try.
            Reply = DialogResult.No;
            ClickToolbar(frm, "另存为");
            Assert.False(File.Exists(file));

            Reply = DialogResult.Yes;
            ClickToolbar(frm, "另存为");
            // The dialog suggests the table title as the file name.
            Assert.Equal("货币资金表", shownName);
            // The file holds the title and a department/year line, then each item with its answers
            // indented by a tab; the unanswered yes/no answers are written as 否.
            Assert.Equal("货币资金表\r\n\r\n部门: \t预算年份: \r\n\r\n"
                + "是否建立制度？\r\n\t内控环节是否存在:否\r\n\t内控测试是否测试:否\r\n\r\n"
                + "出纳是否分离？\r\n\t内控环节是否存在:否\r\n\t内控测试是否测试:否\r\n\r\n", File.ReadAllText(file));
            string ask = "另存为Word之前请确保关闭所有的Word程序，是否继续？";
            // The warning is asked on both tries, and then success is reported.
            Assert.Equal(new[] { ask, ask, "生成成功！" }, Messages.Take(3));
            File.Delete(file);
        }

        [Fact]
        public void SurveyScoresStepsAndReadsBackWhatItSaved()
        {
            InquiryTable table = new InquiryTable(Seed(SurveyType.InternalControlTestSurvey));
            Survey survey = (Survey)table.NewSurvey();
            // The survey numbers its items "1" and "2" rather than keeping the ids i1 and i2.
            Assert.Equal(new[] { "1", "2" }, survey.Items.Cast<SurveyItem>().Select(i => i.ID));
            survey.Items[0].Score = 3;
            survey.Items[1].Score = 4;
            // The survey score is the sum of the item scores: 3 + 4 = 7. For a type 1 table, the
            // second answer of each item is the 工作底稿 text answer, which is set next.
            Assert.Equal(7, survey.Score);
            ((StringAnswer)survey.Items[1].Answsers[1]).Content = "底稿7";
            ((SimpleAnswer)survey.SurveyConclusion.Answers[0]).Content = "良好";
            ((EnumAnswer)survey.SurveyConclusion.Answers[1]).Answer = "低";
            survey.SurveyAuditItems[0].Value = "李四";
            // Only the id is set; the stored survey still comes back with the name 人事处.
            survey.Department = new Department { ID = "d2" };
            string states = "";
            for (int i = 0; i < 3; i++)
            {
                // The first Commit moves the survey to AnsweredNotScored, the second to Scored,
                // and the third leaves it Scored.
                survey.Commit();
                states += survey.SurveyState + " ";
            }
            Assert.Equal("AnsweredNotScored Scored Scored ", states);
            // An item built here, outside the table, with an enum reply and a simple-text reply;
            // its answer kinds must survive saving.
            InquiryItem asked = new InquiryItem(new InquiryItemDTO { Content = "问" });
            asked.AddReply(new IntendedReply { Name = "风险", AnswerType = ReplyType.Enum });
            asked.AddReply(new IntendedReply { Name = "说明", AnswerType = ReplyType.SimpleString });
            survey.Items.Add(new SurveyItem(asked));
            survey.Save();

            Survey read = new Survey(Stored.Surveys.Single());
            Assert.Equal(new object[] { "货币资金表", SurveyState.Scored, 7, "人事处", "李四" },
                new object[] { read.Title, read.SurveyState, read.Score, read.Department.Name, read.SurveyAuditItems[0].Value });
            Assert.Equal(new[] { "出纳是否分离？", "工作底稿", "底稿7" },
                new[] { read.Items[1].Content, read.Items[1].Answsers[1].Name, ((StringAnswer)read.Items[1].Answsers[1]).Content });
            Assert.Equal("良好", ((SimpleAnswer)read.SurveyConclusion.Answers[0]).Content);
            Assert.Equal(new[] { typeof(EnumAnswer), typeof(SimpleAnswer) }, read.Items[2].Answsers.Select(a => a.GetType()));
            EnumAnswer risk = (EnumAnswer)read.SurveyConclusion.Answers[1];
            // The chosen value comes first, then the options 高 and 低 taken from the table's
            // conclusion.
            Assert.Equal(new[] { "低", "高", "低" }, new[] { risk.Answer }.Concat(risk.OpertionValues));
        }

        [Fact]
        public void ReleaseStoresOneSurveyPerDepartmentUnderTheTable()
        {
            new InquiryTable(Seed(SurveyType.InternalControlSurvey)).ReleaseToSurvey();

            // One survey is stored for each department of the table, each with both items.
            Assert.Equal(new[] { "d1 t1 2", "d2 t1 2" },
                Stored.Surveys.Select(s => s.DepartmentId + " " + s.InquiryTableId + " " + new Survey(s).Items.Count));
        }

        [Fact]
        public void SurveyControlCommitsAnswersThenConclusionAndAuditors()
        {
            Survey survey = (Survey)new InquiryTable(Seed(SurveyType.InternalControlSurvey)).NewSurvey();
            SurveyControl answering = new SurveyControl(survey);
            // The first control is in the answering stage, so no auditor fields are shown.
            Assert.Empty(Controls(answering).OfType<SurveyAuditItemControl>());
            // ItemViews[1] is the first item; First gives its 内控环节是否存在 answer.
            BoolAnswerControl exists = Field<List<AnswerControl>>(answering.ItemViews[1], "answerControlList").Cast<BoolAnswerControl>().First();
            Field<RadioButton>(exists, "yesRadioButton").Checked = true;
            answering.Commit();
            // After Commit the answered controls are disabled, and the stored survey is
            // AnsweredNotScored with the first answer true.
            Assert.False(Field<RadioButton>(exists, "noRadioButton").Enabled);
            Assert.Equal(SurveyState.AnsweredNotScored, (SurveyState)Stored.Surveys.Single().SurveyState);
            Assert.True(((BoolAnswer)new Survey(Stored.Surveys.Single()).Items[0].Answsers[0]).Answer);

            // A second control on the same survey, which is now answered, shows the conclusion and
            // auditor fields.
            SurveyControl ctrl = new SurveyControl(survey);
            SimpleStringControl judgement = Controls(ctrl).OfType<SimpleStringControl>().Single();
            EnumAnswerControl risk = Controls(ctrl).OfType<EnumAnswerControl>().Single();
            // Conclusion controls are numbered from 1, in reply order.
            Assert.Equal(new[] { 1, 2 }, new[] { judgement.Number, risk.Number });
            AssertTall(Field<Label>(Field<TitleControl>(risk, "titleControl"), "contentLabel"));
            List<SurveyAuditItemControl> auditors = Field<List<SurveyAuditItemControl>>(Controls(ctrl).OfType<SurveyAuditorControl>().Single(), "surveyAuditItemControls");
            string user = Environment.UserName, today = DateTime.Now.ToShortDateString();
            // Each auditor name field starts with the OS user name, and each date field starts
            // with today's short date.
            Assert.Equal(new[] { "审计人员 " + user, "审计日期 " + today, "复核人员 " + user, "复核日期 " + today },
                auditors.Select(a => Field<Label>(a, "nameLabel").Text + " " + Field<TextBox>(a, "valueTextBox").Text));

            int changes = 0;
            ctrl.SurveyChanged += delegate { changes++; };
            Field<TextBox>(judgement, "contentTextBox").Text = "良好";
            Field<ComboBox>(risk, "optionComboBox").SelectedIndex = 1;
            Field<TextBox>(auditors[2], "valueTextBox").Text = "王五";
            // Each of the three edits raises SurveyChanged once.
            Assert.Equal(3, changes);
            ctrl.Commit();

            // Commit makes the auditor boxes read-only, disables the choice and stores a Scored
            // survey with the edited values.
            Assert.All(auditors, a => Assert.True(Field<TextBox>(a, "valueTextBox").ReadOnly));
            Assert.False(Field<ComboBox>(risk, "optionComboBox").Enabled);
            Survey stored = new Survey(Stored.Surveys.Single());
            Assert.Equal(new object[] { SurveyState.Scored, "良好", "低", "王五" }, new object[] { stored.SurveyState,
                ((SimpleAnswer)stored.SurveyConclusion.Answers[0]).Content, ((EnumAnswer)stored.SurveyConclusion.Answers[1]).Answer, stored.SurveyAuditItems[2].Value });
        }

        [Fact]
        public void AnswerKindsFollowReplyTypesAndTableTypes()
        {
            // (ReplyType)9 is not a known kind, so CreateAnswerFromReply gives null for it.
            Answer[] answers = new[] { ReplyType.Bool, ReplyType.String, ReplyType.Enum, ReplyType.SimpleString, (ReplyType)9 }
                .Select(t => Answer.CreateAnswerFromReply(new IntendedReply { Name = "n", AnswerType = t })).ToArray();
            Assert.Equal(new[] { typeof(BoolAnswer), typeof(StringAnswer), typeof(EnumAnswer), typeof(SimpleAnswer) }, answers.Take(4).Select(a => a.GetType()));
            Assert.Null(answers[4]);

            Seed(SurveyType.InternalControlTestSurvey);
            InquiryTable table = new InquiryTable(Stored.Tables[0]);
            // With its creator cleared, item i2 gets no default answers in the new survey.
            table.Items[1].Creator = null;
            Survey test = (Survey)table.NewSurvey();
            // A type 1 table gives each item two text answers; switching the table to type 0 gives
            // two yes/no answers instead.
            Assert.Equal(new[] { "StringAnswer 执行情况说明", "StringAnswer 工作底稿" }, test.Items[0].Answsers.Select(a => a.GetType().Name + " " + a.Name));
            Assert.Empty(test.Items[1].Answsers);
            table.SurveyType = SurveyType.InternalControlSurvey;
            Assert.Equal(new[] { "BoolAnswer 内控环节是否存在", "BoolAnswer 内控测试是否测试" }, table.NewSurvey().Items[0].Answsers.Select(a => a.GetType().Name + " " + a.Name));
        }

        [Fact]
        public void FormatTurnsLineBreaksIntoSquaresAndBack()
        {
            Survey survey = (Survey)new InquiryTable(Seed(SurveyType.InternalControlSurvey)).NewSurvey();
            // "\r\n", a lone "\r" and a lone "\n" each become one ■; UnFormateItems turns every ■
            // back into "\r\n", so a lone "\r" or "\n" does not come back as it was.
            survey.Items[0].Content = "a\r\nb\rc";
            survey.Items[1].Content = "d\ne";
            survey.FormateItems();
            Assert.Equal(new[] { "a■b■c", "d■e" }, survey.Items.Select(i => i.Content));
            survey.UnFormateItems();
            Assert.Equal(new[] { "a\r\nb\r\nc", "d\r\ne" }, survey.Items.Select(i => i.Content));
        }
    }
}
