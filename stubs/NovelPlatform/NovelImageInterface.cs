// Stand-in for the host platform's image view controller interface.
using NovelImageObjectNS;

namespace NovelImageInterface
{
    public interface INovelGeneralImageViewController
    {
        void ClearImageContainers();

        void AddImageContainer(NovelInstance inst);
    }
}
