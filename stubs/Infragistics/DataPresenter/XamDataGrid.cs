// Stand-in for the Infragistics XamDataGrid: one DataRecord an item of its DataSource, a selection
// that raises SelectedItemsChanged, and field layouts whose labels can be set. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Windows.DataPresenter
{
    public class XamDataGrid : Control
    {
        /// <summary>
        /// Records are rebuilt only when DataSource itself is replaced. In this stub, items added
        /// later to the same collection get no record, unlike the XamDataGrid, which follows
        /// changes to an observable collection.
        /// </summary>
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register(
            "DataSource", typeof(IEnumerable), typeof(XamDataGrid),
            new PropertyMetadata((d, e) => ((XamDataGrid)d).Records = e.NewValue == null
                ? new List<Record>()
                : ((IEnumerable)e.NewValue).Cast<object>().Select(item => (Record)new DataRecord(item)).ToList()));

        public XamDataGrid()
        {
            Records = new List<Record>();
            FieldLayouts = new Collection<FieldLayout>();
            SelectedItems = new SelectedItemHolder();
            SelectedItems.Records.CollectionChanged += (sender, e) =>
            {
                var handler = SelectedItemsChanged;
                if (handler != null)
                {
                    handler(this, new SelectedItemsChangedEventArgs());
                }
            };
        }

        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;

        public IEnumerable DataSource
        {
            get { return (IEnumerable)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public IList<Record> Records { get; private set; }

        public SelectedItemHolder SelectedItems { get; }

        public Collection<FieldLayout> FieldLayouts { get; }

        /// <summary>
        /// Nothing is drawn, so there is no view to scroll.
        /// </summary>
        public void BringRecordIntoView(Record record)
        {
        }
    }

    public class Record
    {
        public bool IsActive { get; set; }
    }

    public class DataRecord : Record
    {
        public DataRecord(object dataItem)
        {
            DataItem = dataItem;
        }

        public object DataItem { get; }
    }

    public class SelectedItemHolder
    {
        public SelectedItemHolder()
        {
            Records = new ObservableCollection<Record>();
        }

        public ObservableCollection<Record> Records { get; }
    }

    public class FieldLayout
    {
        public FieldLayout()
        {
            Fields = new FieldCollection();
        }

        public FieldCollection Fields { get; }
    }

    public class FieldCollection : Collection<Field>
    {
        public Field this[string name]
        {
            get { return this.First(field => field.Name == name); }
        }
    }

    public class Field
    {
        public string Name { get; set; }

        public string Label { get; set; }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public class SelectedItemsChangedEventArgs : EventArgs
    {
    }
}
