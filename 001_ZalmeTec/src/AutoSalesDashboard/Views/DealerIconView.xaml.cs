/*
 * Drives a dealer map icon's look through three visual states: Normal, Hovered and Selected. When
 * the IsSelected dependency property changes, it switches the icon to Selected or Normal. The
 * mouse handlers show Hovered on enter and Selected on a left-button press. On leave, they restore
 * whichever state IsSelected currently holds.
 */
namespace ZalmeTec.AutoSalesDashboard.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class DealerIconView : UserControl
    {
        public DealerIconView()
        {
            this.InitializeComponent();
            // Sets the starting state without a transition, because no change callback fires while
            // IsSelected keeps its default false value.
            VisualStateManager.GoToState(this, "NormalState", false);
        }

        #region IsSelected DependencyProperty

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(DealerIconView), new PropertyMetadata(IsSelectedPropertyChanged));

        /// <summary>
        /// The registration needs a static callback, so this forwards to the instance overload on
        /// the control that changed.
        /// </summary>
        private static void IsSelectedPropertyChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            ((DealerIconView)sender).IsSelectedPropertyChanged(args);
        }

        private void IsSelectedPropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            if ((bool)args.NewValue)
            {
                VisualStateManager.GoToState(this, "SelectedState", true);
            }
            else
            {
                VisualStateManager.GoToState(this, "NormalState", true);
            }
        }

        #endregion

        private void MapIconCont_MouseLeave(object sender, MouseEventArgs e)
        {
            VisualStateManager.GoToState(this, IsSelected ? "SelectedState" : "NormalState", true);
        }

        /// <summary>
        /// Pressing changes only the visual state and does not set IsSelected, so leaving
        /// afterwards returns to Normal while IsSelected is false.
        /// </summary>
        private void MapIconCont_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            VisualStateManager.GoToState(this, "SelectedState", true);
        }

        private void MapIconCont_MouseEnter(object sender, MouseEventArgs e)
        {
            VisualStateManager.GoToState(this, "HoveredState", true);
        }

    }

}
