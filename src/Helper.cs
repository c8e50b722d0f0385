/*
 * Device helpers: an internet check and a factory for tappable labels.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TweetReaderX
{
    public static class Helper
    {
        public static bool HasInternet() => Connectivity.NetworkAccess == NetworkAccess.Internet;

        /// <summary>
        /// Command and Bind are binding paths on the label's BindingContext. A tap runs the Command
        /// path with CommandParameter, or with Text when no parameter is given, and the label turns
        /// bold while the Bind path is true.
        /// </summary>
        public static Label BuildLabel(string Command, string CommandParameter = null, string Bind = null, string Text = null, double Size = 10)
        {
            var tapGestureRecognizer = new TapGestureRecognizer { CommandParameter = CommandParameter ?? Text };
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, Command);
            var currentTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding(Bind),
                Value = true,
                Setters = { new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold } }
            };
            return new Label { Text = Text, FontSize = Size, GestureRecognizers = { tapGestureRecognizer }, Triggers = { currentTrigger } };
        }
    }
}
