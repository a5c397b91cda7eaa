/*
 * Pairs company details with one branch marker. GetMapMarkers builds a new one-item collection on
 * each call, which holds null if BranchMarker is unset.
 */
using System.Collections.ObjectModel;
using Syncfusion.SfMaps.XForms;

namespace TelriNor.Models
{
    public class FreeInfo
    {
        public LocationMarker BranchMarker { get; set; }
        public CompanyInfo CompanyInfo { get; set; }

        public ObservableCollection<MapMarker> GetMapMarkers()
        {
            return new ObservableCollection<MapMarker> { BranchMarker };
        }

    }

}
