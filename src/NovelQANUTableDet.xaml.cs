/*
 * Per-detector panel that drives one NUTableProcessUnit and reports back to the owning activity.
 * The create button runs Calculate and then sends the activity the result-update command for
 * detector 1 or 2. The update button saves the table, and the checkbox asks the activity to
 * recalculate. UpdateResultsWidget pulls the unit's distribution and plots it as a histogram with
 * the value index on X.
 */
using NovelMedical.Curves.Common;
using NovelMedical.Curves.Controls;
using NovelMedical.Curves.Plotter.Base;
using NovelProtocolInterface;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NovelGeneralActivity;
using NovelImageObjectNS;

namespace NovelQANonUniformityTableActivityNS
{
    /// <summary>
    /// Interaction logic for NovelQANUTableDet.xaml
    /// </summary>
    public partial class NovelQANUTableDet : UserControl
    {
        //检测探头名称
        public string DetectorName { get; set; } = "";
        //是否计算当前探头的校正表
        public bool CalcDetector { get; set; } = true;
        //当前激活活动
        public INovelActivity Activity { get; set; }
        /// <summary>
        /// Both buttons and UpdateResultsWidget do nothing while this is null.
        /// </summary>
        public NUTableProcessUnit CurrentProcessUnit { get; set; }

        public NovelQANUTableDet()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this control's own properties, such as
            // DetectorName and CalcDetector.
            this.DataContext = this;
        }

        private void CalcDetCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // The command is sent only when the activity is a NovelGeneralActivity, and the
            // activity answers ReCalc by restarting its Calc step.
            NovelGeneralActivity.NovelGeneralActivity curActivity = Activity as NovelGeneralActivity.NovelGeneralActivity;
            if(curActivity != null)
            {
                curActivity.OnCustomPanelCommand(NovelQANonUniformityTableActivity.ActivityCommandDefine.ReCalc_Command, null);
            }
        }

        public void UpdateResultsWidget()
        {
            if (CurrentProcessUnit != null)
            {
                List<float> list = new List<float>();
                // The unit fills list, which is then passed on for plotting.
                CurrentProcessUnit.CalcDistribution(ref list);
                UpdateCurves(list);
            }
        }

        private void onClickCreateBtn(object sender, RoutedEventArgs e)
        {
            if (CurrentProcessUnit != null)
            {
                CurrentProcessUnit.Calculate();
                NovelGeneralActivity.NovelGeneralActivity curActivity = Activity as NovelGeneralActivity.NovelGeneralActivity;
                if (curActivity != null)
                {
                    int nDetNum = CurrentProcessUnit.DetNum;
                    // DetNum 1 selects the first detector's command; any other value is treated as
                    // detector 2.
                    if (1 == nDetNum)
                    {
                        curActivity.OnCustomPanelCommand(NovelQANonUniformityTableActivity.ActivityCommandDefine.UpdateDet1QCResult, null);
                    }
                    else
                    {
                        curActivity.OnCustomPanelCommand(NovelQANonUniformityTableActivity.ActivityCommandDefine.UpdateDet2QCResult, null);
                    }
                }
            }
        }

        private void onClickUpdateBtn(object sender, RoutedEventArgs e)
        {
            if(CurrentProcessUnit != null)
            {
                // 保存均匀性矫正表
                CurrentProcessUnit.SaveEvenTable();
            }
        }

        /// <summary>
        /// The chart settings are fixed; only the single curve changes from call to call, and it is
        /// passed to AddCurves as a one-element list.
        /// </summary>
        private void UpdateCurves(List<float> listDistribution)
        {
            NovelCurveStruct.NovelCurveChartInfo curveChartInfo = new NovelCurveStruct.NovelCurveChartInfo();
            curveChartInfo.CurveTitle = "直方图曲线";
            curveChartInfo.XScaleValue = 15;
            curveChartInfo.XSecScaleValue = 5;
            curveChartInfo.YScaleValue = 1;
            curveChartInfo.YSecScaleValue = 1;
            curveChartInfo.XMinValue = 0;
            curveChartInfo.YMinValue = -50;

            NovelCurveStruct.NovelCurveInfo curveInfo = new NovelCurveStruct.NovelCurveInfo();
            List<NovelCurveStruct.NovelCurveInfo> listCurves = new List<NovelCurveStruct.NovelCurveInfo>();
            UpdateDetCurves(ref curveInfo, listDistribution);
            listCurves.Add(curveInfo);

            HistogramCurve.AddCurves(listCurves, curveChartInfo);
        }

        private void UpdateDetCurves(ref NovelCurveStruct.NovelCurveInfo curveInfo, List<float> list_Curves)
        {
            // With a null list the curve is left unfilled, but UpdateCurves still adds it.
            if (list_Curves == null)
            {
                return;
            }

            curveInfo.CurveColor = Brushes.Cyan;
            curveInfo.Name = "直方图曲线";

            List<PointC> pointList = new List<PointC>();
            // Each value becomes a point at X = its index; for example, [3, 7] gives (0, 3) and
            // (1, 7).
            for (int index = 0; index < list_Curves.Count; index++)
            {
                PointC dot = new PointC();
                dot.X = System.Convert.ToDouble(index);
                dot.Y = System.Convert.ToDouble(list_Curves[index]);
                pointList.Add(dot);
            }
            curveInfo.CurvePointCollection = pointList;
        }
    }

}
