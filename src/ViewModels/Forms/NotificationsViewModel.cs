/*
 * Loads the active notifications into a bindable collection and exposes commands that a view binds
 * to call the consignee or runner or to dismiss an item. The fetch starts from the constructor
 * without being awaited, so the list arrives later through the Notifications change event.
 * Dismissal asks Main to dismiss by serial first and, only when that returns true, removes the
 * item locally and shows a toast.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using TelriNor;
using TelriNor.Models;
using TelriNor.Resources;
using TelriNor.Shared;
using TelriNor.ViewModels;

namespace TelriNor.ViewModels.Forms
{
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public class NotificationsViewModel : BaseViewModel
    {
        private ObservableCollection<Notification> notifications;

        public NotificationsViewModel()
		{
            // Runs as async void and is not awaited, so the constructor returns and the commands
            // are assigned before any data arrives.
            RefreshNotifications();
            CallClientCommand = new Command<object>(DoCallClient);
            DismissCommand = new Command<object>(DoDismiss);
            CallRunnerCommand = new Command<object>(DoCallRunner);
        }

        private async void RefreshNotifications()
		{
            try
            {
                NotificationList pulledNotifications = await Main.V5GetActiveNotifications();
                // A null result keeps the current collection, and any exception from the fetch is
                // swallowed by the empty catch.
                if (pulledNotifications != null)
                {
                    Notifications = pulledNotifications.Notifications;
                }
            }
            catch (Exception)
            {
            }
        }

        private void DoCallClient(object obj)
        {
            // The command parameter is expected to be the bound Notification item, and any other
            // type makes this cast throw.
            Notification notification = (Notification)obj;
            Main.PlacePhoneCall(notification.ConsigneePhone);
        }

        private void DoDismiss(object obj)
        {
            Notification notification = (Notification)obj;
            // Not awaited, so the server call and removal finish after the command has returned.
            RemoveNotification(notification);
        }

        private async Task RemoveNotification(Notification notification)
        {
            try
            {
                if (await Main.V5DismissNotification(notification.Serial))
                {
                    // Removing from the ObservableCollection raises its own change event, so the
                    // bound list drops the item without a new Notifications value.
                    notifications.Remove(notification);
                    string message = AppResources.NotificationPage_Dismissed;
                    Xamarin.CommunityToolkit.Extensions.VisualElementExtension.DisplayToastAsync(Xamarin.Forms.Application.Current.MainPage, message, 3000);
                }
            }
            catch (Exception)
            {
            }
        }

        private void DoCallRunner(object obj)
        {
            Notification notification = (Notification)obj;
            // Skips the call when the notification does not allow calling the runner.
            if (notification.CanCallRunner)
            {
                Main.PlacePhoneCall(notification.RunnerPhone);
            }
        }

        public ObservableCollection<Notification> Notifications
        {
            get
            { return notifications; }
            set
            {
                notifications = value;
                // Lets bound views pick up a replaced collection instance.
                NotifyPropertyChanged("Notifications");
            }
        }

        public Command<object> CallClientCommand { get; set; }
        public Command<object> DismissCommand { get; set; }
        public Command<object> CallRunnerCommand { get; set; }
    }
}
