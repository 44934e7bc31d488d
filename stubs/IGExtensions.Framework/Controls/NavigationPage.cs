// Stand-in for IGExtensions.Framework.Controls.NavigationPage: a Page told when a navigation brings it in.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace IGExtensions.Framework.Controls
{
    public class NavigationPage : Page
    {
        public NavigationPage()
        {
            // Every navigator of the application reports to Application.Navigated, a Frame's too.
            if (Application.Current != null)
            {
                Application.Current.Navigated += (sender, e) =>
                {
                    if (e.Content == this)
                    {
                        OnPageNavigated(e);
                    }
                };
            }
        }

        public virtual string GetNavigationContext()
        {
            return NavigationService != null && NavigationService.CurrentSource != null
                ? NavigationService.CurrentSource.ToString()
                : string.Empty;
        }

        protected virtual void OnPageNavigated(NavigationEventArgs e)
        {
        }
    }
}
