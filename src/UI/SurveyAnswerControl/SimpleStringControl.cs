/*
 * Edits a simple text answer as a numbered title over a one-line text box that starts with the
 * answer's Content. UpdateAnswer copies the box's text back to Content, and TextChanged is hooked
 * to Editor_Changed only after the box is filled, so the initial text raises no change.
 */
using System;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;
using ZENROVIA.Audit.Investigation.UI.SurveyControls;

namespace ZENROVIA.Audit.Investigation.UI.SurveyAnswerControl
{
    /// <summary>
    /// 简单文本答案控件：带编号的标题下面是单行文本框。
    /// </summary>
    internal class SimpleStringControl : AnswerControl
    {
        #region 变量

        /// <summary>
        /// Read by the constructor and written by UpdateAnswer.
        /// </summary>
        private SimpleAnswer answer;

        private TitleControl titleControl;
        private Panel contentPanel;
        private TextBox contentTextBox;

        #endregion

        #region 构造函数

        public SimpleStringControl(SimpleAnswer answer)
        {
            InitializeComponent();

            this.answer = answer;
            this.titleControl.Text = answer.Name;
            this.contentTextBox.Text = answer.Content;
            this.contentTextBox.TextChanged += new EventHandler(Editor_Changed);
        }

        #endregion

        #region 属性

        /// <summary>
        /// 标题中显示的编号。
        /// </summary>
        public int Number
        {
            get
            {
                return this.titleControl.Number;
            }
            set
            {
                this.titleControl.Number = value;
            }
        }

        #endregion

        #region AnswerControl 成员

        public override void UpdateAnswer()
        {
            // Copied whatever it is, so an empty box stores an empty string rather than leaving
            // Content as it was.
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
            this.titleControl = new TitleControl();
            this.contentPanel = new Panel();
            this.contentTextBox = new TextBox();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleControl
            // 
            // Grows with the title text when it wraps.
            this.titleControl.AutoSize = true;
            this.titleControl.Dock = DockStyle.Top;
            this.titleControl.Name = "titleControl";
            this.titleControl.TabIndex = 0;
            // 
            // contentTextBox
            // 
            this.contentTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Indented to line up with the title text after the number.
            this.contentTextBox.Location = new System.Drawing.Point(26, 2);
            this.contentTextBox.Name = "contentTextBox";
            this.contentTextBox.Size = new System.Drawing.Size(509, 21);
            this.contentTextBox.TabIndex = 0;
            // 
            // contentPanel
            // 
            // Sized before the text box is added so its anchor keeps the right edge at the panel's.
            this.contentPanel.Size = new System.Drawing.Size(535, 28);
            this.contentPanel.Controls.Add(this.contentTextBox);
            this.contentPanel.Dock = DockStyle.Top;
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.TabIndex = 1;
            // 
            // SimpleStringControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            // Added bottom first: the last control docked Top sits uppermost.
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.titleControl);
            this.Name = "SimpleStringControl";
            this.Size = new System.Drawing.Size(535, 56);
            this.captionControl = this.titleControl;
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
