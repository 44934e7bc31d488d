// Stand-in for IGExtensions.Common.Assets.Resources.CommonLocalizer: the base of a program's string
// localizer. The programs here read no shared text from it.
namespace IGExtensions.Common.Assets.Resources
{
    public class CommonLocalizer
    {
    }
}
