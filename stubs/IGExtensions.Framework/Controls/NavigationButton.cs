// Stand-in for IGExtensions.Framework.Controls.NavigationButton: a button that opens its NavigateUri.
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace IGExtensions.Framework.Controls
{
    public class NavigationButton : Button
    {
        public static readonly DependencyProperty NavigateUriProperty =
            DependencyProperty.Register("NavigateUri", typeof(Uri), typeof(NavigationButton));

        public Uri NavigateUri
        {
            get { return (Uri)GetValue(NavigateUriProperty); }
            set { SetValue(NavigateUriProperty, value); }
        }

        protected override void OnClick()
        {
            base.OnClick();
            if (NavigateUri != null)
            {
                Process.Start(new ProcessStartInfo(NavigateUri.ToString()) { UseShellExecute = true });
            }
        }
    }
}
