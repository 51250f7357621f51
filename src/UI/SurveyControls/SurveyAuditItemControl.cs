/*
 * Edits one audit item of a survey as a row: the item's name in a label on the left and its value
 * in a text box that fills the rest. The control reads both from the SurveyAuditItem when built,
 * sets its own height from the text box and its padding, and raises SurveyAuditItemChanged on
 * every text change. The item gets the new value only when UpdateSurveyAuditItems is called.
 */
using System;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Plover.Forms.UIBase;

namespace ZENROVIA.Audit.Investigation.UI.SurveyControls
{
    /// <summary>
    /// 审计调查表注意问题条目控件：条目名后跟条目值的输入框。
    /// </summary>
    internal class SurveyAuditItemControl : BaseUserControl
    {
        #region 变量

        private SurveyAuditItem surveyAuditItem;

        private Label nameLabel;
        private TextBox valueTextBox;

        #endregion

        #region 构造函数

        public SurveyAuditItemControl(SurveyAuditItem surveyAuditItem)
        {
            // Must run first: it creates the label and text box that the next lines fill.
            InitializeComponent();

            this.surveyAuditItem = surveyAuditItem;
            this.nameLabel.Text = surveyAuditItem.Name;
            // Starts at the width the name needs; SurveyAuditorControl widens it to line up the
            // fields.
            this.LabelWidth = this.nameLabel.PreferredWidth;
            this.valueTextBox.Text = surveyAuditItem.Value;
            // Fixed height, known before the control is placed: SurveyAuditorControl adds it up.
            this.Height = this.valueTextBox.Height + this.Padding.Vertical;

            this.valueTextBox.TextChanged += new EventHandler(valueTextBox_TextChanged);
        }

        #endregion

        #region 属性

        /// <summary>
        /// 条目名标签的宽度；输入框紧随其后，占满余下的宽度。
        /// </summary>
        public int LabelWidth
        {
            get
            {
                return this.nameLabel.Width;
            }
            set
            {
                this.nameLabel.Width = value;
            }
        }

        #endregion

        #region 方法

        public void SetReadOnly()
        {
            this.valueTextBox.ReadOnly = true;
        }

        /// <summary>
        /// 把输入框的值写回条目。
        /// </summary>
        public void UpdateSurveyAuditItems()
        {
            // Until this runs the item keeps its old value, whatever the box shows.
            this.surveyAuditItem.Value = this.valueTextBox.Text;
        }

        private void valueTextBox_TextChanged(object sender, EventArgs e)
        {
            // Sent with this control as sender, so a handler can tell which row changed; with no
            // handler nothing happens.
            if (SurveyAuditItemChanged != null)
            {
                SurveyAuditItemChanged(this, e);
            }
        }

        #endregion

        public event EventHandler SurveyAuditItemChanged;

        /// <summary> 
        /// 初始化控件。
        /// </summary>
        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.valueTextBox = new TextBox();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.Dock = DockStyle.Left;
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.TabIndex = 0;
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // valueTextBox
            // 
            this.valueTextBox.Dock = DockStyle.Fill;
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.TabIndex = 1;
            // 
            // SurveyAuditItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            // The Fill control is added first so it takes what the Left-docked label leaves.
            this.Controls.Add(this.valueTextBox);
            this.Controls.Add(this.nameLabel);
            this.Name = "SurveyAuditItemControl";
            this.Padding = new Padding(0, 3, 8, 3);
            this.Size = new System.Drawing.Size(260, 27);
            this.ResumeLayout(false);
        }
    }
}
