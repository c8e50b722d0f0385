// Stand-in for the Xamarin.Essentials device API: the members that the app calls.
using System;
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
        public static NetworkAccess NetworkAccess { get; set; } = NetworkAccess.Internet;
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri) => Console.Out.WriteLineAsync(uri);
    }
}
