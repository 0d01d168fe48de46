/*
 * A WPF panel for the non-uniformity table activity that holds two detector subpanels, QCDet1Panel
 * and QCDet2Panel. Setting Activity passes it to both subpanels. When the activity is a
 * NovelQANonUniformityTableActivity, each subpanel also receives its detector's process unit.
 * UpdatePanel dispatches on command strings, either loading images into both viewers or refreshing
 * one detector's results. Show changes visibility from any thread.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NovelProtocolInterface;

namespace NovelQANonUniformityTableActivityNS
{
    /// <summary>
    /// 实现探头非均匀度校正表算法的主界面
    /// </summary>
    public partial class NovelQANUTablePanel : UserControl, INovelActivityDisplayWidget
    {
        private INovelActivity _activity = null;

        public NovelQANUTablePanel()
        {
            InitializeComponent();

            // Makes the panel's own properties the source for bindings in its XAML.
            DataContext = this;

            QCDet1Panel.DetectorName = "探测器1";
            QCDet2Panel.DetectorName = "探测器2";
        }

        public INovelActivity Activity
        {
            get
            {
                return _activity;
            }
            set
            {
                // The value is stored before UpdateProcessUnit runs, because that method reads
                // Activity. A null value or another activity type leaves the subpanels' process
                // units unchanged.
                _activity = value;
                QCDet1Panel.Activity = _activity;
                QCDet2Panel.Activity = _activity;

                UpdateProcessUnit();
            }
        }

        public string Title { get; set; }

        public void Show(bool bShow)
        {
            // Calls made off the UI thread are queued with BeginInvoke, so the visibility changes
            // after Show returns. Hidden keeps the panel's layout space.
            if (System.Threading.Thread.CurrentThread != this.Dispatcher.Thread)
            {
                if (bShow)
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Visibility = Visibility.Visible;
                    }));
                }
                else
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Visibility = Visibility.Hidden;
                    }));
                }
            }
            else
            {
                if (bShow)
                {
                    Visibility = Visibility.Visible;
                }
                else
                {
                    Visibility = Visibility.Hidden;
                }
            }
        }

        // 更新数据
        public void UpdatePanel(string updateContent = "")
        {
            // An unrecognized command, including the default empty string, does nothing.
            switch (updateContent)
            {
                case NovelQANonUniformityTableActivity.ActivityCommandDefine.UpdateImage:
                    LoadImage();
                    break;
                case NovelQANonUniformityTableActivity.ActivityCommandDefine.UpdateDet1QCResult:
                    UpdateDet1QCResults();
                    break;
                case NovelQANonUniformityTableActivity.ActivityCommandDefine.UpdateDet2QCResult:
                    UpdateDet2QCResults();
                    break;
                default:
                    break;
            }
        }

        // 加载图像
        private void LoadImage()
        {
            NovelQANonUniformityTableActivity activity = Activity as NovelQANonUniformityTableActivity;
            if (activity == null) return;

            // Viewer i shows ListOriImageInst[i], so that list must hold at least two entries. The
            // first goes to detector 1 and the second to detector 2.
            NovelImageInterface.INovelGeneralImageViewController[] imageTable = new NovelImageInterface.INovelGeneralImageViewController[]{
                QCDet1Panel.ImagePanel.ImageViewController,
                QCDet2Panel.ImagePanel.ImageViewController
            };
            int nCount = imageTable.Count();
            for (int i = 0; i< nCount ;i++)
            {
                // Clearing first leaves only the new image in each viewer.
                imageTable[i].ClearImageContainers();
                imageTable[i].AddImageContainer(activity.ListOriImageInst[i]);
            }
         }
        public bool IsFirstDetSelected()
        {
            // Reports whether the user selected detector 1 for calculation in its subpanel.
            return QCDet1Panel.CalcDetector;
        }
        public bool IsSecondDetSelected()
        {
            return QCDet2Panel.CalcDetector;
        }

        // 更新决策结果
        private void UpdateDet1QCResults()
        {
            QCDet1Panel.UpdateResultsWidget();
        }

        // 更新决策结果
        private void UpdateDet2QCResults()
        {
            QCDet2Panel.UpdateResultsWidget();
        }
        private void UpdateProcessUnit()
        {
            NovelQANonUniformityTableActivity activity = Activity as NovelQANonUniformityTableActivity;
            if (activity == null) return;
            
            // Each subpanel gets the process unit for its own detector.
            QCDet1Panel.CurrentProcessUnit = activity.Det1ProcessUnit;
            QCDet2Panel.CurrentProcessUnit = activity.Det2ProcessUnit;
        }
    }
}
