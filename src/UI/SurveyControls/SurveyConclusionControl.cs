/*
 * Shows a survey conclusion as a title label followed by one answer control per answer, stacked
 * from top to bottom. Controls are collected on controlStack and docked by InitializeAllControls.
 * Answer changes are re-raised as SurveyConclusionChanged, and UpdateSurveyConclusion, SetReadOnly
 * and LostFocus pass the call on to each answer control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Audit.Investigation.UI.SurveyAnswerControl;
using ZENROVIA.Plover.Forms.UIBase;

namespace ZENROVIA.Audit.Investigation.UI.SurveyControls
{
    internal partial class SurveyConclusionControl: BaseUserControl
    {
        List<AnswerControl> answerControlList = new List<AnswerControl>();
        IList<BusinessObject.SurveyAnswer.Answer> answers = new List<BusinessObject.SurveyAnswer.Answer>();
        /// <summary>
        /// The label is pushed first and the answers after it; popping reverses that order, and
        /// InitializeAllControls relies on this for tab order and docking.
        /// </summary>
        Stack<Control> controlStack = new Stack<Control>();

        public SurveyConclusionControl()
        {
            InitializeComponent();
            controlStack.Push(label1);
        }
        public SurveyConclusionControl(SurveyConclusion surveyConclusion)
            : this()
        {
            label1.Text = surveyConclusion.Title;
            answers = surveyConclusion.Answers;

           
            // Answer controls must be pushed before InitializeAllControls empties the stack, since
            // only controls still on the stack at that point are added.
            InitializeAnswerControls();
            InitializeAllControls();
        }

         private void InitializeAllControls()
         {
             while (controlStack.Count > 0)
             {
                 Control control = controlStack.Pop();
                 // The count left after a pop becomes the tab index: with two answers, the second
                 // gets 2, the first gets 1 and the label gets 0, and the label, added last, docks
                 // at the top.
                 control.TabIndex = controlStack.Count;
                 // This also replaces the label's padding from the designer.
                 control.Padding = new Padding(3, 3, 3, 8);
                 control.Dock = DockStyle.Top;
                 this.Controls.Add(control);
             }
         }

        private void InitializeAnswerControls()
        {
            // Numbering starts at 1 and advances for every answer, so a control of another type
            // still uses a number: for answers typed Enum, other and String, the numbers given are
            // 1 and 3.
            int i = 1;
            foreach (BusinessObject.SurveyAnswer.Answer answer in answers)
            {
                AnswerControl answerControl = AnswerControl.CreateControlForAnswer(answer);
                if (answerControl is EnumAnswerControl)
                    ((EnumAnswerControl)answerControl).Number = i;
                if (answerControl is SimpleStringControl)
                    ((SimpleStringControl)answerControl).Number = i;

                i++;
                answerControl.AnswerChanged += new EventHandler(answerControl_AnswerChanged);
                this.answerControlList.Add(answerControl);
                controlStack.Push(answerControl);
            }
        }

        private void answerControl_AnswerChanged(object sender, EventArgs e)
        {
            if (SurveyConclusionChanged != null)
            {
                SurveyConclusionChanged(sender, e);
            }
        }

        public void UpdateSurveyConclusion()
        {
            foreach (AnswerControl answerControl in answerControlList)
            {
                answerControl.UpdateAnswer();
            }
        }

        public void SetReadOnly()
        {
            foreach (AnswerControl answerControl in answerControlList)
            {
                answerControl.SetReadonly();
            }
        }

        public void LostFocus()
        {
            foreach (AnswerControl answerControl in answerControlList)
            {
                answerControl.LostFocus();
            }
        }

        public event EventHandler SurveyConclusionChanged;
    }
}
