/*
 * Shows a BoolAnswer as its name followed by yes and no radio buttons, yes checked when the answer
 * is true. A switch between the buttons raises AnswerChanged once, and UpdateAnswer writes the yes
 * button's state back to the answer.
 */
using System;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;

namespace ZENROVIA.Audit.Investigation.UI.SurveyAnswerControl
{
    /// <summary>
    /// 布尔答案控件：名称后跟“是”“否”两个单选按钮。
    /// </summary>
    internal class BoolAnswerControl : AnswerControl
    {
        #region 变量

        private BoolAnswer answer;

        private Panel rowPanel;
        private Label nameLabel;
        private RadioButton yesRadioButton;
        private RadioButton noRadioButton;

        #endregion

        #region 构造函数

        public BoolAnswerControl(BoolAnswer answer)
        {
            InitializeComponent();

            this.answer = answer;
            // Set before the width, since PreferredWidth is measured from this text.
            this.nameLabel.Text = answer.Name;
            // The buttons follow the name, with a gap after it.
            this.nameLabel.Width = this.nameLabel.PreferredWidth + 12;

            // Both are set so that a false answer shows no as checked rather than leaving both
            // unchecked.
            this.yesRadioButton.Checked = answer.Answer;
            this.noRadioButton.Checked = !answer.Answer;
            // Subscribed after the initial value; a switch changes both buttons, this one event
            // fires once.
            this.yesRadioButton.CheckedChanged += new EventHandler(Editor_Changed);
        }

        #endregion

        #region AnswerControl 成员

        public override void UpdateAnswer()
        {
            // Only yes is read: the two buttons share a panel, so checking one unchecks the other.
            answer.Answer = this.yesRadioButton.Checked;
        }

        public override void SetReadonly()
        {
            // Disabled rather than AutoCheck off: Mono still toggles a clicked button without
            // AutoCheck.
            this.yesRadioButton.Enabled = false;
            this.noRadioButton.Enabled = false;
        }

        #endregion

        /// <summary> 
        /// 初始化控件。
        /// </summary>
        private void InitializeComponent()
        {
            this.rowPanel = new Panel();
            this.nameLabel = new Label();
            this.yesRadioButton = new RadioButton();
            this.noRadioButton = new RadioButton();
            this.rowPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.Dock = DockStyle.Left;
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.TabIndex = 0;
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // yesRadioButton
            // 
            this.yesRadioButton.Dock = DockStyle.Left;
            this.yesRadioButton.Name = "yesRadioButton";
            this.yesRadioButton.Size = new System.Drawing.Size(50, 26);
            this.yesRadioButton.TabIndex = 1;
            this.yesRadioButton.Text = "是";
            // 
            // noRadioButton
            // 
            this.noRadioButton.Dock = DockStyle.Left;
            this.noRadioButton.Name = "noRadioButton";
            this.noRadioButton.Size = new System.Drawing.Size(50, 26);
            this.noRadioButton.TabIndex = 2;
            this.noRadioButton.Text = "否";
            // 
            // rowPanel
            // 
            // Added right to left: the last control docked Left sits leftmost.
            this.rowPanel.Controls.Add(this.noRadioButton);
            this.rowPanel.Controls.Add(this.yesRadioButton);
            this.rowPanel.Controls.Add(this.nameLabel);
            this.rowPanel.Dock = DockStyle.Top;
            this.rowPanel.Name = "rowPanel";
            this.rowPanel.Size = new System.Drawing.Size(535, 26);
            this.rowPanel.TabIndex = 0;
            // 
            // BoolAnswerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.rowPanel);
            this.Name = "BoolAnswerControl";
            this.Size = new System.Drawing.Size(535, 30);
            this.captionControl = this.nameLabel;
            this.rowPanel.ResumeLayout(false);
            this.rowPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
