// Stand-in for the Xamarin.Essentials device API: the members that the app calls.
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        None,
        Internet
    }

    public static class Connectivity
    {
        private static NetworkAccess? _networkAccess;

        public static NetworkAccess NetworkAccess
        {
            get => _networkAccess ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None);
            set => _networkAccess = value;
        }
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri) => Console.Out.WriteLineAsync(uri);
    }
}
