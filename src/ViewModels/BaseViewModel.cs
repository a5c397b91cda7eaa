using System;
using System.ComponentModel;
using TelriNor.Models;
using TelriNor.Resources;
using TelriNor.Shared;
using Xamarin.Forms;

namespace TelriNor.ViewModels
{
    /// <summary>
    /// Base of the page view models: property change notification, the logged-in user's data and
    /// the page direction of the current language.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public UserData CurUserData => Main.UserData;

        public FlowDirection PageDirection => (FlowDirection)Enum.Parse(typeof(FlowDirection), AppResources.Main_FlowDirection);

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
