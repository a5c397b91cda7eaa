// Stand-in for Syncfusion's SfDataPager (Syncfusion.SfDataGrid.XForms): PagedSource is the current page (page 0) of
// Source by PageSize (all of Source when PageSize is 0), updated when Source, its collection or PageSize changes.
// The page buttons are renderer work; NumericButtonCount is only kept.
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms.DataPager
{
    public class SfDataPager : ContentView
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(IEnumerable), typeof(SfDataPager), null,
            propertyChanged: (b, o, n) => ((SfDataPager)b).OnSourceChanged(o as INotifyCollectionChanged, n as INotifyCollectionChanged));
        public static readonly BindableProperty PageSizeProperty = BindableProperty.Create(nameof(PageSize), typeof(int), typeof(SfDataPager), 0,
            propertyChanged: (b, o, n) => ((SfDataPager)b).ShowPage());
        public static readonly BindableProperty NumericButtonCountProperty = BindableProperty.Create(nameof(NumericButtonCount), typeof(int), typeof(SfDataPager), 5);
        static readonly BindablePropertyKey PagedSourcePropertyKey = BindableProperty.CreateReadOnly(nameof(PagedSource), typeof(IEnumerable), typeof(SfDataPager), null);
        public static readonly BindableProperty PagedSourceProperty = PagedSourcePropertyKey.BindableProperty;

        public IEnumerable Source { get => (IEnumerable)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public int PageSize { get => (int)GetValue(PageSizeProperty); set => SetValue(PageSizeProperty, value); }
        public int NumericButtonCount { get => (int)GetValue(NumericButtonCountProperty); set => SetValue(NumericButtonCountProperty, value); }
        public IEnumerable PagedSource => (IEnumerable)GetValue(PagedSourceProperty);

        void OnSourceChanged(INotifyCollectionChanged oldSource, INotifyCollectionChanged newSource)
        {
            if (oldSource != null)
                oldSource.CollectionChanged -= OnCollectionChanged;
            if (newSource != null)
                newSource.CollectionChanged += OnCollectionChanged;
            ShowPage();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => ShowPage();

        void ShowPage()
        {
            var records = Source?.Cast<object>();
            SetValue(PagedSourcePropertyKey, records == null ? null : (PageSize > 0 ? records.Take(PageSize) : records).ToList());
        }
    }
}
