// Stand-in for the host platform's activity and display widget interfaces.
namespace NovelProtocolInterface
{
    public interface INovelActivity
    {
    }

    public interface INovelActivityDisplayWidget
    {
        INovelActivity Activity { get; set; }

        string Title { get; set; }

        void Show(bool bShow);

        void UpdatePanel(string updateContent = "");
    }
}
