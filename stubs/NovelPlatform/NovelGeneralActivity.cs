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
        /// Runs the steps from nStepIndex to the last, one DataProcessingStep call each, and stops
        /// at the first step that does not return 0.
        /// </summary>
        public int RestartStep(int nStepIndex, object param)
        {
            int nResult = 0;
            for (int i = nStepIndex; i < _activityProcessingStep.Count && nResult == 0; i++)
            {
                _currentProcessingStepIndex = i;
                nResult = DataProcessingStep();
            }
            return nResult;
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
