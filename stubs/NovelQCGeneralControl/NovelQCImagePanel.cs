// Stand-in for the platform's QC image panel, an image viewer: its controller keeps the images that
// it is given; it draws nothing.
using System.Collections.Generic;
using System.Windows.Controls;
using NovelImageInterface;
using NovelImageObjectNS;

namespace NovelQCGeneralControl
{
    public class NovelQCImageViewController : INovelGeneralImageViewController
    {
        private readonly List<NovelInstance> m_listImages = new List<NovelInstance>();

        public void ClearImageContainers()
        {
            m_listImages.Clear();
        }

        public void AddImageContainer(NovelInstance inst)
        {
            m_listImages.Add(inst);
        }
    }

    public class NovelQCImagePanel : UserControl
    {
        public INovelGeneralImageViewController ImageViewController { get; } = new NovelQCImageViewController();
    }
}
