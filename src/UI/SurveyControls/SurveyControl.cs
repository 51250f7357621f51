/*
 * Builds the view of one survey: a header row with the department and budget year, one
 * SurveyItemControl per survey item, and, depending on the survey state and the auditor
 * permission, a conclusion control and an auditor control. Everything is pushed onto controlStack
 * and then docked into panelControls. Answer, conclusion and auditor changes all feed the single
 * SurveyChanged event. Save copies the answers into the survey and persists it. Commit advances
 * the survey, then updates the controls and sets them read-only according to the state the survey
 * is in afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZENROVIA.Audit.Investigation.Interface;
using ZENROVIA.Audit.Investigation.BusinessObject;
using ZENROVIA.Plover.AccessControl.ApplicationData;

namespace ZENROVIA.Audit.Investigation.UI.SurveyControls
{
    internal partial class SurveyControl : ScrollableControl, ISurveyView
    {
        private ISurvey survey;
        private SurveyConclusionControl surveyConclusionControl;
        private SurveyAuditorControl surveyAuditorControl;
        private string deptName;
        private string budgetYear;

        IList<ISurveyItemView> itemViews = new List<ISurveyItemView>();
        /// <summary>
        /// Push order is header, items, conclusion, auditor; InitializeAllControls pops them in
        /// reverse, so they show top to bottom in push order.
        /// </summary>
        Stack<Control> controlStack = new Stack<Control>();
        
        public SurveyControl()
        {
            InitializeComponent();
            this.AutoScrollMargin = new Size(20,20);
        }

        public SurveyControl(ISurvey survey, string deptName, string budgetYear)
            : this()
        {
            this.deptName = deptName;
            this.budgetYear = budgetYear;

            // deptName and budgetYear must be set before this call because the header row reads
            // them; the constructors without them leave both null, and the header then shows empty
            // values.
            InitializeSurveyControl(survey, true);
        }

        public SurveyControl(ISurvey survey, string deptName, string budgetYear,bool havePermissionToAuditor)
            : this()
        {
            this.deptName = deptName;
            this.budgetYear = budgetYear;

            InitializeSurveyControl(survey, havePermissionToAuditor);
        }

        public SurveyControl(ISurvey survey)
            : this(survey, true)
        {
        }

        public SurveyControl(ISurvey survey, bool havePermissionToAuditor)
            : this()
        {
            InitializeSurveyControl(survey, havePermissionToAuditor);
        }

        private void InitializeSurveyControl(ISurvey survey, bool havePermissionToAuditor)
        {
            this.survey = survey;

            this.Title = survey.Title;

            this.SuspendLayout();
            
            InitializeSurveyItemControls();

            // Conclusion and auditor controls are skipped only for an answered, unscored survey
            // viewed without permission. For NotAnswered both methods add nothing anyway.
            if (!(survey.SurveyState == SurveyState.AnsweredNotScored && !havePermissionToAuditor))
            {
                InitializeSurveyConclusionControl(havePermissionToAuditor);
                InitializeSurveyAuditorControl();
            }
            InitializeAllControls();

            this.ResumeLayout(false);

            // Taken after the layout resumes, so scrolling covers the size the control has at that
            // point.
            AutoScrollMinSize = this.Size;

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.CacheText, true);
            this.SetStyle(ControlStyles.ContainerControl, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.DoubleBuffered = true;
            this.UpdateStyles();
        }

        public void InitializeAllControls()
        {
            while (controlStack.Count > 0)
            {
                Control control = controlStack.Pop();
                control.Dock = DockStyle.Top;
                // The header, popped last, gets tab index 0 and docks at the top.
                control.TabIndex = controlStack.Count;

                panelControls.Controls.Add(control);
            }

            panelContainer.Click += new EventHandler(panelContainer_Click);
        }

        /// <summary>
        /// Clicking the empty area calls LostFocus on every item view and on the conclusion
        /// control, if there is one.
        /// </summary>
        private void panelContainer_Click(object sender,EventArgs e)
        {
            foreach (ISurveyItemView itemView in itemViews)
            {
                itemView.LostFocus();
            }

            if (surveyConclusionControl != null)
                surveyConclusionControl.LostFocus();
        }

        private void InitializeSurveyItemControls()
        {
            // The header is a plain SurveyItem with no AnswerChanged subscription, so it never
            // raises SurveyChanged.
            ISurveyItem headerSurveyItem = new SurveyItem();
            headerSurveyItem.Content = "预算单位：" +
                deptName+
                "      预算年份:"+ budgetYear;

            SurveyItemControl headerSurveyItemControl = 
                new SurveyItemControl(headerSurveyItem);
            
            this.AddItemView(headerSurveyItemControl);
           
            foreach (ISurveyItem item in survey.Items)
            {
                SurveyItemControl control = new SurveyItemControl(item);

                control.AnswerChanged += new EventHandler(Survey_Changed);
                
                this.AddItemView(control);
            }

            // Any state other than NotAnswered locks the answers, and this also covers the header
            // row.
            if (survey.SurveyState != SurveyState.NotAnswered)
            {
                SetAnswerControlReadOnly();
            }
        }

        private void Survey_Changed(object sender, EventArgs e)
        {
            if (SurveyChanged != null)
            {
                SurveyChanged(sender, e);
            }
        }


        private void InitializeSurveyConclusionControl(bool havePermissionToAuditor)
        {
            if (survey.SurveyConclusion != null && survey.SurveyConclusion.Answers.Count > 0)
            {
                // A conclusion is shown editable only to a permitted auditor before scoring, and
                // read-only once the survey is scored; it is also skipped when there are no
                // answers.
                if (havePermissionToAuditor && survey.SurveyState == SurveyState.AnsweredNotScored)
                    InitializeConclusionControl();

                if (survey.SurveyState == SurveyState.Scored)
                {
                    InitializeConclusionControl();

                    SetConclusionControlReadOnly();
                }
            }
        }

        private void InitializeSurveyAuditorControl()
        {
            if (survey.SurveyState != SurveyState.NotAnswered)
            {
                if (survey.SurveyState == SurveyState.AnsweredNotScored)
                {
                    // Before scoring, date items are overwritten with today's short date and
                    // person items with the current user name, replacing any stored value.
                    foreach (SurveyAuditItem surveyAuditItem in this.survey.SurveyAuditItems)
                    {
                        if (surveyAuditItem.ItemType == SurveyAuditItemType.Date)
                            surveyAuditItem.Value = System.DateTime.Now.ToShortDateString();
                        if (surveyAuditItem.ItemType == SurveyAuditItemType.PersonName)
                            surveyAuditItem.Value = ApplicationData.UserProvider.CurrentUser.UserName;
                    }
                }
                
                surveyAuditorControl = new SurveyAuditorControl(survey.SurveyAuditItems);
                surveyAuditorControl.SurveyAuditItemsChanged += new EventHandler(Survey_Changed);

                controlStack.Push(surveyAuditorControl);

                // Once the survey is scored, the audit rows become read-only right after they are
                // created.
                if (survey.SurveyState == SurveyState.Scored)
                    surveyAuditorControl.SetReadonly();
            }
        }

        public void InitializeConclusionControl()
        {
            surveyConclusionControl = new SurveyConclusionControl(survey.SurveyConclusion);
            surveyConclusionControl.SurveyConclusionChanged +=
                new EventHandler(Survey_Changed);

            controlStack.Push(surveyConclusionControl);
        }

        public void AddItemView(ISurveyItemView itemView)
        {
            // The view must also be a Control to be laid out; itemViews keeps the header too, at
            // index 0.
            Control control = itemView as Control;

            itemViews.Add(itemView);
            controlStack.Push(control);
        }

        private void SetAnswerControlReadOnly()
        {

            // The foreach casts each view to SurveyItemControl, so every entry in itemViews must
            // be that type.
            foreach (SurveyItemControl itemView in itemViews)
            {
                itemView.SetAnswerControlReadOnly();                
            }
        }

        private void SetConclusionControlReadOnly()
        {
            if(null!=surveyConclusionControl)
            surveyConclusionControl.SetReadOnly();
        }

        private void SetAuditorControlReadOnly()
        {
            if (null != surveyAuditorControl)
                surveyAuditorControl.SetReadonly();
        }

        public void Save()
        {
            // Answers are copied from the controls into their survey items before the survey is
            // saved.
            foreach (SurveyItemControl itemView in itemViews)
            {
                itemView.UpdateSurveyItemAnswer();
            }
            
            ((Survey)survey).Save();
        }

        public void Commit()
        {
            ((Survey)survey).Commit();
            // The state is checked after Commit, so the branch taken depends on the state the
            // commit leaves behind.
            if (survey.SurveyState == SurveyState.AnsweredNotScored)
            {
                SetAnswerControlReadOnly();
                foreach (SurveyItemControl itemView in itemViews)
                {
                    itemView.UpdateSurveyItemAnswer();
                }
            }

            // After scoring, conclusion answers and audit items are read from their controls and
            // then locked; the final Save persists the values read here.
            if (survey.SurveyState == SurveyState.Scored)
            {
                if(surveyConclusionControl!=null)
                surveyConclusionControl.UpdateSurveyConclusion();
                surveyAuditorControl.UpdateSurveyAuditItems();
                SetConclusionControlReadOnly();
                SetAuditorControlReadOnly();
            }
            ((Survey)survey).Save();
        }

        protected override void OnClick(EventArgs e)
        {
            // The base click is routed through the same LostFocus pass as a click on
            // panelContainer.
            panelContainer_Click(null, null);
            base.OnClick(e);
        }

        public string Title
        {
            get
            {
                return titleLabel.Text;
            }
            set
            {
                titleLabel.Text = value;
                // Centers the label on this control's width: a width of 791 and a label width of
                // 68 give (791 - 68) / 2 = 361.
                titleLabel.Left = (this.Width - titleLabel.Width) / 2;
            }
        }

        public int Score
        {
            get
            {
                return survey.Score;
            }
        }

        public IList<ISurveyItemView> ItemViews
        {
            get
            {
                // Returns the live list, with the header first.
                return itemViews;
            }
        }

        public event EventHandler SurveyChanged;
    }
}
