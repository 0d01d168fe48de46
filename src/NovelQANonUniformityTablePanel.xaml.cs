using System.Windows;
using System.Windows.Controls;
using NovelGeneralActivity;
using NovelProtocolInterface;
using NovelMedical.Curves.Controls;
using NovelMedical.Curves.Plotter.Base;
using NovelMedical.Curves.Common;

namespace NovelQANonUniformityTableActivityNS
{
    /// <summary>
    /// NovelQANUTablePanel.xaml 的交互逻辑
    /// </summary>
    public partial class NovelQANUTablePanel : NovelGeneralActivity.GeneralActivityDisplayWidget
    {
        /// <summary>
        /// Binding to itself lets the XAML bind to the panel's own properties.
        /// </summary>
        public NovelQANUTablePanel()
        {
            InitializeComponent();

            DataContext = this;
        }
    }
}
