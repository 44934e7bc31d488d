// Stand-in for the Infragistics XamDataChart, its axes, series and legend: it holds what the views
// bind and hands its data context on to its axes and series. It draws nothing.
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Charts
{
    public class XamDataChart : Control
    {
        public XamDataChart()
        {
            Axes = new Collection<Axis>();
            Series = new Collection<Series>();
            DataContextChanged += (sender, e) =>
            {
                foreach (var element in Axes.Cast<FrameworkElement>().Concat(Series))
                {
                    element.DataContext = e.NewValue;
                }
            };
        }

        public Collection<Axis> Axes { get; }

        public Collection<Series> Series { get; }
    }

    public abstract class Axis : FrameworkElement
    {
    }

    public class CategoryXAxis : Axis
    {
        public static readonly DependencyProperty ItemsSourceProperty = Series.ItemsSourceProperty.AddOwner(typeof(CategoryXAxis));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// The path of the items' member that labels each category.
        /// </summary>
        public string Label { get; set; }
    }

    public class CategoryDateTimeXAxis : Axis
    {
    }

    public class NumericYAxis : Axis
    {
    }

    public abstract class Series : FrameworkElement
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(Series));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string ValueMemberPath { get; set; }
    }

    public class LineSeries : Series
    {
    }

    public class Legend : Control
    {
    }
}
