// Stand-in for Xamarin.Essentials' PhoneDialer: the device's dialer; here each number is recorded and announced to the host.
using System;
using System.Collections.Generic;

namespace Xamarin.Essentials
{
    public static class PhoneDialer
    {
        static readonly List<string> dialed = new List<string>();

        public static event Action<string> Dialed;

        public static IReadOnlyList<string> DialedNumbers => dialed;

        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));
            dialed.Add(number);
            Dialed?.Invoke(number);
        }
    }
}
