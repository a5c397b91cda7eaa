// Stand-in for Syncfusion's SfDataPager (Syncfusion.SfDataGrid.XForms): PagedSource is the current page of Source by
// PageSize (all of Source when PageSize is 0). The page buttons work: a Button per page, labelled 1, 2, … (at most
// NumericButtonCount of them, around the current page), and a tap on one shows that page. A new Source or PageSize
// shows the first page; a change in Source's collection keeps the page when it still exists, else shows the last one.
using System;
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
            propertyChanged: (b, o, n) => ((SfDataPager)b).ShowPage(0));
        public static readonly BindableProperty NumericButtonCountProperty = BindableProperty.Create(nameof(NumericButtonCount), typeof(int), typeof(SfDataPager), 5,
            propertyChanged: (b, o, n) => ((SfDataPager)b).ShowPage(((SfDataPager)b).pageIndex));
        static readonly BindablePropertyKey PagedSourcePropertyKey = BindableProperty.CreateReadOnly(nameof(PagedSource), typeof(IEnumerable), typeof(SfDataPager), null);
        public static readonly BindableProperty PagedSourceProperty = PagedSourcePropertyKey.BindableProperty;

        readonly StackLayout buttons = new StackLayout { Orientation = StackOrientation.Horizontal };
        int pageIndex;

        public SfDataPager()
        {
            Content = buttons;
        }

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
            ShowPage(0);
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => ShowPage(pageIndex);

        void ShowPage(int index)
        {
            var records = Source?.Cast<object>().ToList();
            buttons.Children.Clear();
            if (records == null)
            {
                SetValue(PagedSourcePropertyKey, null);
                return;
            }
            var pageCount = PageSize > 0 ? Math.Max(1, (records.Count + PageSize - 1) / PageSize) : 1;
            pageIndex = Math.Min(index, pageCount - 1);
            SetValue(PagedSourcePropertyKey, PageSize > 0 ? records.Skip(pageIndex * PageSize).Take(PageSize).ToList() : records);
            var shown = Math.Min(pageCount, Math.Max(1, NumericButtonCount));
            var first = Math.Max(0, Math.Min(pageIndex - shown / 2, pageCount - shown));
            for (var page = first; page < first + shown; page++)
            {
                var target = page;
                var button = new Button { Text = (page + 1).ToString() };
                button.Clicked += (s, e) => ShowPage(target);
                buttons.Children.Add(button);
            }
        }
    }
}
