/*
 * Displays one ISurveyItem as a column: a WrapLabel with the item content plus one AnswerControl
 * per Answer, each built by AnswerControl.CreateControlForAnswer. Construction runs in a fixed
 * order. The default constructor pushes the content label onto controlStack,
 * InitializeAnswerControls pushes the answer controls, and InitializeAllControls pops and docks
 * them all. answerControlList keeps the answer controls; update, read-only and focus-loss calls
 * fan out through it, and their AnswerChanged events are re-raised. The score editor and its label
 * are placed only by InitializeScoreControls.
 */
using ZENROVIA.Audit.Investigation.BusinessObject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENROVIA.Plover.Forms.UIBase;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer;
using ZENROVIA.Audit.Investigation.UI.SurveyAnswerControl;

namespace ZENROVIA.Audit.Investigation.UI.SurveyControls
{
    /// <summary>
    /// Survey中的每一个Item控制项
    /// </summary>
    internal class SurveyItemControl : BaseUserControl, ISurveyItemView
    {

        public SurveyItemControl()
        {
            InitializeComponent();
            controlStack.Push(labelItemContent);
        }

        private ISurveyItem surveyItem;

        /// <summary>
        /// Callers without a permission flag get havePermissionToAuditor set to true.
        /// </summary>
        public SurveyItemControl(ISurveyItem surveyItem) : this(surveyItem, true) { }
        /// <summary>
        /// Chains to the default constructor first, so the content label sits at the bottom of
        /// controlStack before any answer is pushed; answers must be pushed before
        /// InitializeAllControls drains the stack.
        /// </summary>
        public SurveyItemControl(ISurveyItem item, bool havePermissionToAuditor)
            : this()
        {
            this.surveyItem = item;

            this.Content = surveyItem.Content;
            this.havePermissionToAuditor = havePermissionToAuditor;

            InitializeAnswerControls();

            InitializeAllControls();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.CacheText, true);
            SetStyle(ControlStyles.ContainerControl, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Reads the spin editor's text with int.Parse, which throws FormatException unless the
        /// text is a whole number; writes go to its numeric Value.
        /// </summary>
        public int Score
        {
            get
            {
                return int.Parse(this.txtScore.Text);
            }
            set
            {
                this.txtScore.Value = value;
            }
        }

        public string Content
        {
            get
            {
                return this.labelItemContent.Text;
            }
            set
            {
                this.labelItemContent.Text = value;
            }
        }

        /// <summary>
        /// label2 and txtScore exist from construction but join Controls only through
        /// InitializeScoreControls; controlStack holds controls only until InitializeAllControls
        /// empties it.
        /// </summary>
        Label label2 = new Label();
        DevExpress.XtraEditors.SpinEdit txtScore = new DevExpress.XtraEditors.SpinEdit();
        WrapLabel labelItemContent = new WrapLabel();
        List<AnswerControl> answerControlList = new List<AnswerControl>();
        Stack<Control> controlStack = new Stack<Control>();

        /// <summary>
        /// 初始化所有控件
        /// </summary>
        public void InitializeAllControls()
        {
            // Popping reverses push order, but TabIndex is the count left after each pop, so tab
            // order follows push order: with the content label and two answers, the second answer
            // gets 2, the first 1, the label 0.
            while (controlStack.Count > 0)
            {
                Control item = controlStack.Pop();

                item.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                item.TabIndex = controlStack.Count;
                item.Dock = DockStyle.Top;
                this.Controls.Add(item);
            }
        }

        /// <summary>
        /// 初始化分数手动输入相关控件
        /// </summary>
        void InitializeScoreControls()
        {
            // Needs surveyItem set, since the editor value is copied from its Score; the editor is
            // limited to integers from 0 to 100.
            SuspendLayout();

            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(41, 129);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(42, 18);
            label2.TabIndex = 1;
            label2.Text = "评分:";
            // 
            // txtScore
            // 
            txtScore.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            txtScore.Location = new System.Drawing.Point(90, 131);
            txtScore.Name = "txtScore";
            txtScore.Size = new System.Drawing.Size(100, 20);
            txtScore.TabIndex = 3;

            txtScore.Properties.IsFloatValue = false;
            txtScore.Properties.MinValue = 0;
            txtScore.Properties.MaxValue = 100;
            this.Score = this.surveyItem.Score;
            this.Controls.Add(txtScore);
            this.Controls.Add(label2);
            // Grows the control to make room: a 24 px tall control with the 20 px editor becomes
            // 64 px.
            this.Size = new System.Drawing.Size(Size.Width, Size.Height + txtScore.Height + 20);
            ResumeLayout(false);
            PerformLayout();

        }

        /// <summary>
        /// 初始化答案输入相关控件
        /// </summary>
        void InitializeAnswerControls()
        {
            // The order of Answsers sets the push order and so the tab order of the answer
            // controls.
            foreach (Answer answer in surveyItem.Answsers)
            {
                AnswerControl answerControl = AnswerControl.CreateControlForAnswer(answer);
                answerControl.AnswerChanged += new EventHandler(answerControl_AnswerChanged);
                answerControlList.Add(answerControl);

                controlStack.Push(answerControl);
            }
        }

        public event EventHandler AnswerChanged;
        /// <summary>
        /// Re-raises with the answer control as sender, not this control, and does nothing when no
        /// handler is attached.
        /// </summary>
        public void answerControl_AnswerChanged(object sender, EventArgs e)
        {
            if (this.AnswerChanged != null)
            {
                this.AnswerChanged(sender, e);
            }
        }
        /// <summary>
        /// Each of these three methods relays one call to every answer control in creation order.
        /// </summary>
        public void UpdateSurveyItemAnswer()
        {
            foreach (AnswerControl answerControl in answerControlList)
            {
                answerControl.UpdateAnswer();
            }
        }

        public void SetAnswerControlReadOnly()
        {
            foreach (AnswerControl answerControl in answerControlList)
            {
                answerControl.SetReadonly();
            }
        }

        /// <summary>
        /// Shares its name with the Control.LostFocus event; it implements
        /// ISurveyItemView.LostFocus as a plain method that only relays the call.
        /// </summary>
        public void LostFocus()
        {
            foreach (AnswerControl answerControl in answerControlList)
            {
                answerControl.LostFocus();
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Name = "SurveyItemControl";
            this.Padding = new System.Windows.Forms.Padding(0, 5, 0, 15);
            this.Size = new System.Drawing.Size(535, 24);
            this.ResumeLayout(false);

        }

        // 研究添加部分
        bool havePermissionToAuditor = true;
    }
}
