// Stand-in for Syncfusion's SfDataGrid (Syncfusion.SfDataGrid.XForms): shows a header row (a Label per column's
// HeaderText) and a row per record of View (a Label per column with the record's MappingName value). A swipe on a
// data row (its SwipeGestureRecognizer) shows the LeftSwipeTemplate's view in that row, with the record as
// BindingContext, and raises SwipeEnded (RowIndex 0 is the header row); ResetSwipeOffset hides it again. Editing,
// sorting, dragging and sizing are renderer work; their settings are only kept.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using Syncfusion.Data;
using Syncfusion.Data.Extensions;
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    public enum ColumnSizer
    {
        None,
        Star,
        Auto
    }

    public enum SelectionMode
    {
        None,
        Single,
        Multiple
    }

    public enum VerticalOverScrollMode
    {
        Bounce,
        None
    }

    public class GridColumn : BindableObject
    {
        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(GridColumn), null);
        public static readonly BindableProperty MappingNameProperty = BindableProperty.Create(nameof(MappingName), typeof(string), typeof(GridColumn), null);
        public static readonly BindableProperty AllowEditingProperty = BindableProperty.Create(nameof(AllowEditing), typeof(bool), typeof(GridColumn), true);

        public string HeaderText { get => (string)GetValue(HeaderTextProperty); set => SetValue(HeaderTextProperty, value); }
        public string MappingName { get => (string)GetValue(MappingNameProperty); set => SetValue(MappingNameProperty, value); }
        public bool AllowEditing { get => (bool)GetValue(AllowEditingProperty); set => SetValue(AllowEditingProperty, value); }
    }

    public class GridTextColumn : GridColumn
    {
    }

    /// <summary>
    /// This column is shown like any other, as a Label with the value's text ("True" or "False" for
    /// a bool). Syncfusion draws a switch for it instead.
    /// </summary>
    public class GridSwitchColumn : GridColumn
    {
    }

    public class SwipeEndedEventArgs : EventArgs
    {
        public object RowData { get; set; }
        public int RowIndex { get; set; }
    }

    public class SfDataGrid : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfDataGrid), null,
            propertyChanged: (b, o, n) => ((SfDataGrid)b).OnItemsSourceChanged((IEnumerable)n));
        /// <summary>
        /// This setting is only kept. No columns are made from the records here, so an empty
        /// Columns gives an empty header and empty rows. Syncfusion builds columns from the record
        /// type's properties when this is true.
        /// </summary>
        public static readonly BindableProperty AutoGenerateColumnsProperty = BindableProperty.Create(nameof(AutoGenerateColumns), typeof(bool), typeof(SfDataGrid), true);
        public static readonly BindableProperty AllowSwipingProperty = BindableProperty.Create(nameof(AllowSwiping), typeof(bool), typeof(SfDataGrid), false);
        public static readonly BindableProperty AllowDraggingColumnProperty = BindableProperty.Create(nameof(AllowDraggingColumn), typeof(bool), typeof(SfDataGrid), false);
        public static readonly BindableProperty AllowResizingColumnProperty = BindableProperty.Create(nameof(AllowResizingColumn), typeof(bool), typeof(SfDataGrid), false);
        public static readonly BindableProperty AllowSortingProperty = BindableProperty.Create(nameof(AllowSorting), typeof(bool), typeof(SfDataGrid), false);
        public static readonly BindableProperty AllowDeletingProperty = BindableProperty.Create(nameof(AllowDeleting), typeof(bool), typeof(SfDataGrid), false);
        public static readonly BindableProperty AllowEditingProperty = BindableProperty.Create(nameof(AllowEditing), typeof(bool), typeof(SfDataGrid), false);
        public static readonly BindableProperty ColumnSizerProperty = BindableProperty.Create(nameof(ColumnSizer), typeof(ColumnSizer), typeof(SfDataGrid), ColumnSizer.None);
        public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfDataGrid), SelectionMode.None);
        public static readonly BindableProperty VerticalOverScrollModeProperty = BindableProperty.Create(nameof(VerticalOverScrollMode), typeof(VerticalOverScrollMode), typeof(SfDataGrid), VerticalOverScrollMode.Bounce);
        public static readonly BindableProperty LeftSwipeTemplateProperty = BindableProperty.Create(nameof(LeftSwipeTemplate), typeof(DataTemplate), typeof(SfDataGrid), null);

        readonly StackLayout rows = new StackLayout { Spacing = 0 };
        Xamarin.Forms.View swipeView;

        public event EventHandler<SwipeEndedEventArgs> SwipeEnded;

        public SfDataGrid()
        {
            Content = rows;
            Columns.CollectionChanged += (s, e) => ShowRows();
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public bool AutoGenerateColumns { get => (bool)GetValue(AutoGenerateColumnsProperty); set => SetValue(AutoGenerateColumnsProperty, value); }
        public bool AllowSwiping { get => (bool)GetValue(AllowSwipingProperty); set => SetValue(AllowSwipingProperty, value); }
        public bool AllowDraggingColumn { get => (bool)GetValue(AllowDraggingColumnProperty); set => SetValue(AllowDraggingColumnProperty, value); }
        public bool AllowResizingColumn { get => (bool)GetValue(AllowResizingColumnProperty); set => SetValue(AllowResizingColumnProperty, value); }
        public bool AllowSorting { get => (bool)GetValue(AllowSortingProperty); set => SetValue(AllowSortingProperty, value); }
        public bool AllowDeleting { get => (bool)GetValue(AllowDeletingProperty); set => SetValue(AllowDeletingProperty, value); }
        public bool AllowEditing { get => (bool)GetValue(AllowEditingProperty); set => SetValue(AllowEditingProperty, value); }
        public ColumnSizer ColumnSizer { get => (ColumnSizer)GetValue(ColumnSizerProperty); set => SetValue(ColumnSizerProperty, value); }
        public SelectionMode SelectionMode { get => (SelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public VerticalOverScrollMode VerticalOverScrollMode { get => (VerticalOverScrollMode)GetValue(VerticalOverScrollModeProperty); set => SetValue(VerticalOverScrollModeProperty, value); }
        public DataTemplate LeftSwipeTemplate { get => (DataTemplate)GetValue(LeftSwipeTemplateProperty); set => SetValue(LeftSwipeTemplateProperty, value); }
        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

        // Null until ItemsSource is set.
        public RecordsView View { get; private set; }

        public void ResetSwipeOffset()
        {
            if (swipeView != null)
                ((StackLayout)swipeView.Parent).Children.Remove(swipeView);
            swipeView = null;
        }

        void OnItemsSourceChanged(IEnumerable source)
        {
            View = source == null ? null : new RecordsView(source, ShowRows);
            ShowRows();
        }

        void ShowRows()
        {
            swipeView = null;
            rows.Children.Clear();
            var header = new StackLayout { Orientation = StackOrientation.Horizontal };
            foreach (var column in Columns)
                header.Children.Add(new Label { Text = column.HeaderText });
            rows.Children.Add(header);
            if (View == null)
                return;
            var rowIndex = 1;
            foreach (var record in View.Records)
            {
                var row = new StackLayout { Orientation = StackOrientation.Horizontal };
                foreach (var column in Columns)
                    row.Children.Add(new Label { Text = record.GetPropertyValue(column.MappingName)?.ToString() });
                var index = rowIndex++;
                // The recognizer is added whatever AllowSwiping says, so a swipe shows the
                // template and raises SwipeEnded even when AllowSwiping is false. In Syncfusion,
                // swiping needs AllowSwiping to be true.
                var swipe = new SwipeGestureRecognizer { Direction = SwipeDirection.Right };
                swipe.Swiped += (s, e) => OnSwiped(row, record, index);
                row.GestureRecognizers.Add(swipe);
                rows.Children.Add(row);
            }
        }

        void OnSwiped(StackLayout row, object record, int rowIndex)
        {
            ResetSwipeOffset();
            if (LeftSwipeTemplate?.CreateContent() is Xamarin.Forms.View view)
            {
                view.BindingContext = record;
                row.Children.Insert(0, view);
                swipeView = view;
            }
            SwipeEnded?.Invoke(this, new SwipeEndedEventArgs { RowData = record, RowIndex = rowIndex });
        }
    }
}
