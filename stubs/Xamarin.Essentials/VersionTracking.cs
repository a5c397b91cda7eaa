// Stand-in for Xamarin.Essentials' VersionTracking: the app's version is the entry assembly's
// (its informational version without the build's "+commit" suffix).
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class VersionTracking
    {
        public static void Track()
        {
        }

        public static string CurrentVersion =>
            Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion.Split('+')[0]
            ?? Assembly.GetEntryAssembly()?.GetName().Version?.ToString()
            ?? "1.0.0";
    }
}
