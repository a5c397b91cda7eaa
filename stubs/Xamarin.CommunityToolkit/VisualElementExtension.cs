// Stand-in for Xamarin.CommunityToolkit's toast extension (Xamarin.CommunityToolkit.Extensions.VisualElementExtension):
// the phone would show the message as a toast; here each message is recorded and announced to the host.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class VisualElementExtension
    {
        static readonly List<string> toasts = new List<string>();

        public static event Action<string> ToastShown;

        public static IReadOnlyList<string> Toasts => toasts;

        public static Task DisplayToastAsync(this VisualElement element, string message, int durationMilliseconds = 3000)
        {
            toasts.Add(message);
            ToastShown?.Invoke(message);
            return Task.CompletedTask;
        }
    }
}
