/*
 * Wraps notifications in an observable collection that is null until assigned.
 */
using System.Collections.ObjectModel;

namespace TelriNor.Models
{
    public class NotificationList
    {
        public ObservableCollection<Notification> Notifications { get; set; }

    }
}
