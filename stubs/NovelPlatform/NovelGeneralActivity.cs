// Stand-in for the host platform's activity base: a plain step runner over the activity's
// processing steps, with the inputs that the host binds to the activity.
using System.Collections.Generic;
using NovelProtocolInterface;

namespace NovelGeneralActivity
{
    public class ActivityProcessingStep
    {
        private readonly string m_strStepName;

        public ActivityProcessingStep(string strStepName)
        {
            m_strStepName = strStepName;
        }
    }

    /// <summary>
    /// The data that the host hands to one input of the activity.
    /// </summary>
    public class ActivityDataSource
    {
        public object DataBody { get; set; }
    }

    public class ActivityInputer
    {
        public ActivityDataSource DataSource { get; set; } = new ActivityDataSource();
    }

    public abstract class NovelGeneralActivity : INovelActivity
    {
        protected List<ActivityProcessingStep> _activityProcessingStep = new List<ActivityProcessingStep>();
        protected int _currentProcessingStepIndex = 0;
        protected INovelActivityDisplayWidget _ActivityDisplayWidget = null;

        public abstract string ActivityName { get; }

        public INovelActivityDisplayWidget ActivityDisplayWidget
        {
            get { return _ActivityDisplayWidget; }
        }

        public List<ActivityInputer> Inputers { get; } = new List<ActivityInputer>();

        public virtual int Init()
        {
            return 0;
        }

        public virtual void Uninit()
        {
        }

        /// <summary>
        /// Runs the steps from nStepIndex to the last, one DataProcessingStep call each.
        /// </summary>
        public void RestartStep(int nStepIndex, object param)
        {
            for (int i = nStepIndex; i < _activityProcessingStep.Count; i++)
            {
                _currentProcessingStepIndex = i;
                DataProcessingStep();
            }
        }

        protected virtual int DataProcessingStep()
        {
            return 0;
        }

        public virtual int OnCustomPanelCommand(string strCommandID, object value)
        {
            return 0;
        }
    }
}
