using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TweetReaderX
{
    // Page for showing info about login user, service endpoint, usage and author
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoPage : ContentPage
    {
        public InfoPage(MainPageViewModel mainPageViewModel)
        {
            InitializeComponent();

            // Shares the main page's view model, so the labels bind to its info properties.
            BindingContext = mainPageViewModel;
        }
    }
}
