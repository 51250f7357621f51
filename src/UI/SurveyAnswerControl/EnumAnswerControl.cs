/*
 * Shows one enum answer as a numbered title over a drop-down list of its allowed values, and
 * copies the chosen value back into the EnumAnswer when UpdateAnswer is called. The constructor
 * fills the list from OpertionValues and selects the stored Answer before it hooks
 * SelectedIndexChanged to Editor_Changed, so loading the stored value raises no change.
 */
using System;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;
using ZENROVIA.Audit.Investigation.UI.SurveyControls;

namespace ZENROVIA.Audit.Investigation.UI.SurveyAnswerControl
{
    /// <summary>
    /// 枚举答案控件：带编号的标题下面是可择项的下拉列表。
    /// </summary>
    internal class EnumAnswerControl : AnswerControl
    {
        #region 变量

        /// <summary>
        /// Read by the constructor and written by UpdateAnswer.
        /// </summary>
        private EnumAnswer answer;

        private TitleControl titleControl;
        private Panel optionPanel;
        /// <summary>
        /// Holds the strings from OpertionValues; UpdateAnswer casts the selected item back to
        /// string.
        /// </summary>
        private ComboBox optionComboBox;

        #endregion

        #region 构造函数

        public EnumAnswerControl(EnumAnswer answer)
        {
            InitializeComponent();

            this.answer = answer;
            this.titleControl.Text = answer.Name;
            foreach (string value in answer.OpertionValues)
                this.optionComboBox.Items.Add(value);
            // The list was just filled with nothing selected, so a null or unlisted Answer leaves
            // SelectedIndex at -1.
            this.optionComboBox.SelectedItem = answer.Answer;

            this.optionComboBox.SelectedIndexChanged += new EventHandler(Editor_Changed);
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
            // Nothing chosen leaves the answer as it was (null for a new answer).
            if (this.optionComboBox.SelectedIndex >= 0)
                answer.Answer = (string)this.optionComboBox.SelectedItem;
        }

        public override void SetReadonly()
        {
            // A drop-down list has no ReadOnly; disabled it still shows the choice.
            this.optionComboBox.Enabled = false;
        }

        #endregion

        /// <summary> 
        /// 初始化控件。
        /// </summary>
        private void InitializeComponent()
        {
            this.titleControl = new TitleControl();
            this.optionPanel = new Panel();
            this.optionComboBox = new ComboBox();
            this.optionPanel.SuspendLayout();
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
            // optionComboBox
            // 
            this.optionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.optionComboBox.Location = new System.Drawing.Point(26, 2);
            this.optionComboBox.Name = "optionComboBox";
            this.optionComboBox.Size = new System.Drawing.Size(240, 20);
            this.optionComboBox.TabIndex = 0;
            // 
            // optionPanel
            // 
            this.optionPanel.Controls.Add(this.optionComboBox);
            this.optionPanel.Dock = DockStyle.Top;
            this.optionPanel.Name = "optionPanel";
            this.optionPanel.Size = new System.Drawing.Size(535, 28);
            this.optionPanel.TabIndex = 1;
            // 
            // EnumAnswerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            // Added bottom first: the last control docked Top sits uppermost.
            this.Controls.Add(this.optionPanel);
            this.Controls.Add(this.titleControl);
            this.Name = "EnumAnswerControl";
            this.Size = new System.Drawing.Size(535, 60);
            this.captionControl = this.titleControl;
            this.optionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
