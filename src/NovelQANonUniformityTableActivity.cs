/*
 * Runs the non-uniformity table workflow for up to two detectors as a two-step activity. Step 0
 * collects the input images, hands the first to one processing unit as detector 1 and the second
 * to the other as detector 2, and then tells the panel to refresh the images. Step 1 calculates,
 * reports and saves the table for each detector the panel has selected. Panel commands come back
 * through OnCustomPanelCommand, where ReCalc restarts step 1 and every other command is forwarded
 * to the panel before reaching the base class.
 */
using NovelGeneralActivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NovelImageObjectNS;
using AlgorithCSWrapper;

namespace NovelQANonUniformityTableActivityNS
{
    public class NovelQANonUniformityTableActivity : NovelGeneralActivity.NovelGeneralActivity
    {
        public override string ActivityName
        {
            get { return "NovelQANonUniformityTableActivity"; }
        }

        public List<NovelInstance> ListOriImageInst
        {
            get { return m_listOriImageInst; }
        }

        public NUTableProcessUnit Det1ProcessUnit
        {
            get { return m_firstDetProcessUnit; }
        }

        public NUTableProcessUnit Det2ProcessUnit
        {
            get { return m_secondDetProcessUnit; }
        }

        [StructLayout(LayoutKind.Sequential)]
        internal class ActivityCommandDefine
        {
            public const string UpdateImage = "Update_Image";
            public const string UpdateDet1QCResult = "Update_Det1QCResult";
            public const string UpdateDet2QCResult = "Update_Det2QCResult";
            public const string ReCalc_Command = "ReCalc";
        }

        public NovelQANonUniformityTableActivity():base()
        {
            // The order of these steps matches cases 0 and 1 in DataProcessingStep.
            _activityProcessingStep.Add(new ActivityProcessingStep("LoadImage"));
            _activityProcessingStep.Add(new ActivityProcessingStep("Calc"));
        }

        public override int Init()
        {
            // The panel and the units' back-references are set only when base initialisation
            // returns 0.
            int result = base.Init();
            if (result == 0)
            {
                _ActivityDisplayWidget = new NovelQANUTablePanel();
                _ActivityDisplayWidget.Activity = this;

                m_firstDetProcessUnit.Activity = this;
                m_secondDetProcessUnit.Activity = this;
            }
            return result;
        }

        public override void Uninit()
        {
            base.Uninit();

            if (m_firstDetProcessUnit != null)
            {
                m_firstDetProcessUnit.Release();
            }
            if (m_secondDetProcessUnit != null)
            {
                m_secondDetProcessUnit.Release();
            }
            // The algorithm DLL is unloaded after both units are released.
            AlgorithWrapper.UnloadDll();
        }

        protected override int DataProcessingStep()
        {
            switch(_currentProcessingStepIndex)
            {
                case 0: //SetImageData
                    {
                        // The list is refilled only when its size differs from the input count, so
                        // re-running step 0 with the same inputs does not append duplicates.
                        if (m_listOriImageInst.Count != Inputers.Count)
                        {
                            m_listOriImageInst.Clear();
                            for (int i = 0; i < Inputers.Count; i++)
                            {
                                NovelInstance oriInst = Inputers[i].DataSource.DataBody as NovelInstance;
                                m_listOriImageInst.Add(oriInst);
                            }
                        }

                        if (m_listOriImageInst.Count > 0)
                        {
                            // With a single input only the first unit receives data, and inputs
                            // beyond the second stay in the list without being assigned.
                            m_firstDetProcessUnit.SetInputData(m_listOriImageInst[0], 1);
                        }
                        if (m_listOriImageInst.Count > 1)
                        {
                            m_secondDetProcessUnit.SetInputData(m_listOriImageInst[1], 2);
                        }
                        OnCustomPanelCommand(ActivityCommandDefine.UpdateImage, null);  
                        break;
                    }
                    
                case 1: // Calc NU Table
                    {
                        // Without the expected panel type, this step calculates nothing.
                        NovelQANUTablePanel tablePanel = this._ActivityDisplayWidget as NovelQANUTablePanel;
                        if (tablePanel == null)
                        {
                            break;
                        }
                        // For each selected detector the table is calculated, its result command
                        // is posted so the panel refreshes, and only then is the table saved.
                        if (tablePanel.IsFirstDetSelected())
                        {
                            m_firstDetProcessUnit.Calculate();
                            OnCustomPanelCommand(ActivityCommandDefine.UpdateDet1QCResult,null);
                            m_firstDetProcessUnit.SaveEvenTable();
                        }
                        
                        if (tablePanel.IsSecondDetSelected())
                        {
                            m_secondDetProcessUnit.Calculate();
                            OnCustomPanelCommand(ActivityCommandDefine.UpdateDet2QCResult, null);
                            m_secondDetProcessUnit.SaveEvenTable();
                        }
                        break;
                    }
            }
            
            // The base implementation runs after the step-specific work for every step index.
            return base.DataProcessingStep();
        }

        public override int OnCustomPanelCommand(string strCommandID, object value)
        {
            // ReCalc asks the base class to restart at step 1, the Calc step.
            if(strCommandID == ActivityCommandDefine.ReCalc_Command)
            {
                RestartStep(1, null);
            }

            // Every command except ReCalc is forwarded to the display panel, and all commands
            // still reach the base class.
            if(strCommandID != ActivityCommandDefine.ReCalc_Command)
            {
                ActivityDisplayWidget.UpdatePanel(strCommandID);
            }

            return base.OnCustomPanelCommand(strCommandID, value);
        }

        private List<NovelInstance> m_listOriImageInst = new List<NovelInstance>();
        /// <summary>
        /// Both units exist from construction, so Init can set their Activity without null checks.
        /// </summary>
        private NUTableProcessUnit m_firstDetProcessUnit = new NUTableProcessUnit();
        private NUTableProcessUnit m_secondDetProcessUnit = new NUTableProcessUnit();
    }


}
