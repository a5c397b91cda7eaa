using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TelriNor.ViewModels.Forms;
using TelriNor.DAO;
using TelriNor.Models;

namespace TelriNor.Views.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationPage : ContentPage
    {
        #region variables

        public NotificationPage()
        {
            // Builds the XAML tree, including the NotificationsViewModel binding context; named
            // elements stay null until this runs.
            InitializeComponent();
        }
        #endregion
    }
}
