/*
 * Extension shorthands for blank-text and empty-sequence tests, and for clearing a ListView's
 * selection by setting SelectedItem to null. A whitespace-only string counts as blank.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace TweetReaderX
{
    public static class Extensions
    {
        public static bool IsNotBlank(this string value) => !string.IsNullOrWhiteSpace(value);

        public static bool IsEmpty<T>(this IEnumerable<T> collection) => !collection.Any();

        public static void ClearSelection(this ListView listView) => listView.SelectedItem = null;
    }
}
