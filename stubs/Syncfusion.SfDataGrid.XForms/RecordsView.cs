// Stand-in for Syncfusion's data view (Syncfusion.SfDataGrid.XForms here, namespaces Syncfusion.Data and
// Syncfusion.Data.Extensions): the records of a grid's ItemsSource that pass Filter; RefreshFilter re-applies it
// and lets the grid show the new rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Syncfusion.Data
{
    public class RecordsView
    {
        readonly IEnumerable source;
        readonly Action refreshed;

        public RecordsView(IEnumerable source, Action refreshed)
        {
            this.source = source;
            this.refreshed = refreshed;
            Records = source.Cast<object>().ToList();
        }

        public Predicate<object> Filter { get; set; }
        public IList<object> Records { get; private set; }

        public void RefreshFilter()
        {
            Records = source.Cast<object>().Where(record => Filter == null || Filter(record)).ToList();
            refreshed();
        }
    }
}

namespace Syncfusion.Data.Extensions
{
    public static class PropertyExtensions
    {
        // The value of the named public property of the record, or null.
        public static object GetPropertyValue(this object record, string propertyName)
            => record?.GetType().GetProperty(propertyName)?.GetValue(record);
    }
}
