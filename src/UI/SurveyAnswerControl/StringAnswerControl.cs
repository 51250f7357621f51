/*
 * Edits a free-text answer as a name label over a multi-line text box that takes Enter as a new
 * line and scrolls vertically. Like the numbered answer controls, it fills the box from Content,
 * hooks Editor_Changed after that and writes the text back in UpdateAnswer. It has no Number, and
 * its label serves as the caption control.
 */
using System;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;

namespace ZENROVIA.Audit.Investigation.UI.SurveyAnswerControl
{
    /// <summary>
    /// 文本答案控件：名称下面是多行文本框。
    /// </summary>
    internal class StringAnswerControl : AnswerControl
    {
        #region 变量

        private StringAnswer answer;

        private Label nameLabel;
        private TextBox contentTextBox;

        #endregion

        #region 构造函数

        public StringAnswerControl(StringAnswer answer)
        {
            InitializeComponent();

            this.answer = answer;
            this.nameLabel.Text = answer.Name;
            this.contentTextBox.Text = answer.Content;
            this.contentTextBox.TextChanged += new EventHandler(Editor_Changed);
        }

        #endregion

        #region AnswerControl 成员

        public override void UpdateAnswer()
        {
            answer.Content = this.contentTextBox.Text;
        }

        public override void SetReadonly()
        {
            this.contentTextBox.ReadOnly = true;
        }

        #endregion

        /// <summary> 
        /// 初始化控件。
        /// </summary>
        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.contentTextBox = new TextBox();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.Dock = DockStyle.Top;
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(535, 22);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // contentTextBox
            // 
            this.contentTextBox.AcceptsReturn = true;
            this.contentTextBox.Dock = DockStyle.Top;
            this.contentTextBox.Multiline = true;
            this.contentTextBox.Name = "contentTextBox";
            this.contentTextBox.ScrollBars = ScrollBars.Vertical;
            this.contentTextBox.Size = new System.Drawing.Size(535, 60);
            this.contentTextBox.TabIndex = 1;
            // 
            // StringAnswerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            // Added bottom first: the last control docked Top sits uppermost.
            this.Controls.Add(this.contentTextBox);
            this.Controls.Add(this.nameLabel);
            this.Name = "StringAnswerControl";
            this.Size = new System.Drawing.Size(535, 86);
            this.captionControl = this.nameLabel;
            this.ResumeLayout(false);
        }
    }
}
