// Stand-in for the host platform's creator interface, through which the host builds a module's
// activities by class name.
namespace NovelGeneralCreatorNS
{
    public interface INovelGeneralCreator
    {
        string[] GFClassList { get; set; }

        object CreateObject(string strClassName);
    }
}
