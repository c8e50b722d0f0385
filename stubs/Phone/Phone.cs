// Stand-in for the phone platform: draws the app's page as text; a tap is typed as a row number or a shown text.
using System.Collections.Concurrent;
using System.Reflection;
using TweetReaderX;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

// the main thread: runs a tap's work, and the async work that it starts, until it is done
public class Phone : SynchronizationContext
{
    private readonly BlockingCollection<Action> _work = new();
    private List<List<(string Text, Action Tap)>> _lines;
    private int _operations;
    private TabbedPage _tabs;

    public Phone()
    {
        Device.PlatformServices = DispatchProxy.Create<IPlatformServices, PlatformServices>();
        DependencyService.RegisterSingleton(DispatchProxy.Create<ISystemResourcesProvider, PlatformServices>());
        Run(() => _tabs = (TabbedPage)new App().MainPage);
    }

    public static void Main()
    {
        var phone = new Phone();
        for (var tap = ""; tap != null; tap = Console.ReadLine())
            Console.WriteLine(phone.Tap(tap));
    }

    private Page Shown => Leaf(_tabs);

    private static Page Leaf(Page page) => page is IPageContainer<Page> container ? Leaf(container.CurrentPage) : page;

    public string Screen()
    {
        _lines = [[]];
        foreach (var tab in _tabs.Children)
            Add(tab == _tabs.CurrentPage ? $"[{tab.Title}]" : tab.Title, () => _tabs.CurrentPage = tab);
        Add("(back)", () => _tabs.SendBackButtonPressed());
        Add(Shown.Title, null, true);
        foreach (var item in Shown.ToolbarItems)
            Add($"({item.Text})", ((IMenuItemController)item).Activate, true);
        Walk(Shown);
        return string.Join("\n", _lines.Where(x => x.Any()).Select(x => string.Join("  ", x.Select(i => i.Text))));
    }

    public string Tap(string text)
    {
        Screen();
        Run(() => _lines.SelectMany(x => x).FirstOrDefault(x => x.Text.Trim('[', ']', '(', ')', '*', '.') == text).Tap?.Invoke());
        return Screen();
    }

    private void Run(Action tap)
    {
        SetSynchronizationContext(this);
        _work.Add(tap);
        _work.Add(() => Shown.SendAppearing());
        while (_operations > 0 || _work.Count > 0)
            _work.Take()();
    }

    /// <summary>
    /// Posted continuations are queued and run only inside Run, on the console thread, whereas a
    /// device's main-thread context hands them to its UI loop.
    /// </summary>
    public override void Post(SendOrPostCallback callback, object state) => _work.Add(() => callback(state));
    public override void OperationStarted() => _operations++;
    public override void OperationCompleted() => _operations--;

    private void Add(string text, Action tap, bool newLine = false)
    {
        if (newLine)
            _lines.Add(new());
        if (!string.IsNullOrEmpty(text))
            _lines[^1].Add((text, tap));
    }

    private void Walk(Element element, int row = 0)
    {
        if (element is VisualElement { IsVisible: false })
            return;
        switch (element)
        {
            case Label label:
                Add(label.FontAttributes == FontAttributes.Bold ? $"*{label.Text}*" : label.Text,
                    () => (label.GestureRecognizers.FirstOrDefault() as TapGestureRecognizer)?.SendTapped(label));
                break;
            case ImageButton button:
                Add($"[{((FileImageSource)button.Source).File} {row}]", button.SendClicked);
                break;
            case TextCell cell:
                Add($"{cell.Text}  {cell.Detail}", null);
                break;
            case ListView list:
                if (list.IsPullToRefreshEnabled)
                    Add("(refresh)", list.SendRefreshing);
                for (int i = 0; i < list.TemplatedItems.Count; i++)
                {
                    var (index, cell) = (i, list.TemplatedItems[i]);
                    Add($"{i + 1}.", () => list.NotifyRowTapped(index, cell), true);
                    Walk(cell, i + 1);
                }
                break;
            default:
                foreach (var child in ((IElementController)element).LogicalChildren)
                {
                    Add(null, null, element is StackLayout { Orientation: StackOrientation.Vertical });
                    Walk(child, row);
                }
                break;
        }
    }

    // what Forms.Init would set up
    public class PlatformServices : DispatchProxy
    {
        /// <summary>
        /// Apart from the assembly list and an empty resource dictionary, each service call does
        /// nothing and returns null or a zeroed value. Forms.Init on a device installs services
        /// that do real work.
        /// </summary>
        protected override object Invoke(MethodInfo method, object[] args) => method.Name switch
        {
            "GetAssemblies" => AppDomain.CurrentDomain.GetAssemblies(),
            "GetSystemResources" => new ResourceDictionary(),
            _ => method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null
        };
    }
}
