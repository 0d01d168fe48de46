// Stand-in for the platform's curve chart control: keeps the curves and the chart settings that it
// is given; it draws nothing.
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using NovelMedical.Curves.Common;
using NovelMedical.Curves.Plotter.Base;

namespace NovelMedical.Curves.Common
{
    public struct PointC
    {
        public double X;
        public double Y;
    }
}

namespace NovelMedical.Curves.Plotter.Base
{
    public class NovelCurveStruct
    {
        public class NovelCurveChartInfo
        {
            public string CurveTitle = "";
            public double XScaleValue;
            public double XSecScaleValue;
            public double YScaleValue;
            public double YSecScaleValue;
            public double XMinValue;
            public double YMinValue;
        }

        public struct NovelCurveInfo
        {
            public Brush CurveColor;
            public string Name;
            public List<PointC> CurvePointCollection;
        }
    }
}

namespace NovelMedical.Curves.Controls
{
    public class NovelCurveChart : UserControl
    {
        private List<NovelCurveStruct.NovelCurveInfo> m_listCurves = new List<NovelCurveStruct.NovelCurveInfo>();
        private NovelCurveStruct.NovelCurveChartInfo m_curveChartInfo = new NovelCurveStruct.NovelCurveChartInfo();

        public void AddCurves(List<NovelCurveStruct.NovelCurveInfo> listCurves, NovelCurveStruct.NovelCurveChartInfo curveChartInfo)
        {
            m_listCurves = listCurves;
            m_curveChartInfo = curveChartInfo;
        }
    }
}
