// Stand-in for the Xamarin.Forms platform (no Android, iOS, WPF or GTK platform runs here).
// It does the platform's part only: platform services, system resources, a main-thread queue,
// opening URIs, showing the current page as text, delivering taps, typed text, checks, back and alert answers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DravoTec.Host
{
    public class ConsoleHost : SynchronizationContext, IPlatformServices, ISystemResourcesProvider, IDeserializer
    {
        public readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        public readonly List<AlertArguments> Alerts = new List<AlertArguments>();
        public readonly List<Exception> Errors = new List<Exception>();
        public readonly App App;
        readonly Thread mainThread = Thread.CurrentThread;
        bool mainPageReplaced;

        public ConsoleHost()
        {
            SetSynchronizationContext(this);
            Device.PlatformServices = this;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(this);
            DependencyService.RegisterSingleton<IDeserializer>(this);
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => Alerts.Add(alert));
            App = new App();
            App.PropertyChanged += (sender, e) => mainPageReplaced |= e.PropertyName == nameof(Application.MainPage);
        }

        /// <summary>The page on screen: the top modal page, else the main page (a NavigationPage's current page).</summary>
        public Page CurrentPage
        {
            get
            {
                INavigation navigation = App.MainPage.Navigation;
                if (mainPageReplaced)
                {
                    mainPageReplaced = false;
                    while (navigation.ModalStack.Count > 0)
                        navigation.PopModalAsync(false);
                }
                Page page = navigation.ModalStack.LastOrDefault() ?? App.MainPage;
                ((IVisualElementController)page).IsPlatformEnabled = true;
                if (page is NavigationPage navigationPage)
                {
                    page = navigationPage.CurrentPage;
                    ((IVisualElementController)page).IsPlatformEnabled = true;
                }
                return page;
            }
        }

        public IEnumerable<Element> Elements(Element element)
        {
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                if (child is VisualElement visual && !visual.IsVisible)
                    continue;
                yield return child;
                foreach (Element descendant in Elements(child))
                    yield return descendant;
            }
        }

        public T Find<T>(string name) where T : Element
        {
            return Elements(CurrentPage).OfType<T>().FirstOrDefault(e => e.StyleId == name)
                ?? throw new ArgumentException("no " + typeof(T).Name + " named " + name + " on this page");
        }

        public void Tap(string name)
        {
            Button button = Find<Button>(name);
            if (!button.IsEnabled)
                throw new InvalidOperationException(name + " is disabled");
            Run(button.SendClicked);
        }

        public void Type(string name, string text) => Run(() => Find<Entry>(name).Text = text);

        public void Check(string name) => Run(() => Find<CheckBox>(name).IsChecked ^= true);

        public void Back() => Run(() => App.MainPage.Navigation.PopModalAsync());

        /// <summary>Answers the oldest alert: its accept button, else its cancel button.</summary>
        public AlertArguments Answer(bool accept)
        {
            AlertArguments alert = Alerts[0];
            Alerts.RemoveAt(0);
            Run(() => alert.SetResult(accept && alert.Accept != null));
            return alert;
        }

        /// <summary>Runs an action on the main thread and then whatever it queued; a thrown exception is printed.</summary>
        public void Run(Action action)
        {
            SetSynchronizationContext(this);
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                Errors.Add(e);
                Console.WriteLine("! " + e.GetType().Name + ": " + e.Message);
            }
            while (Queue.TryTake(out Action queued))
                Run(queued);
        }

        /// <summary>Runs queued work until the condition holds or the time is up.</summary>
        public bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                if (Queue.TryTake(out Action queued, 50))
                    Run(queued);
            }
            return true;
        }

        public string Render()
        {
            Page page = CurrentPage;
            StringBuilder screen = new StringBuilder("== " + page.GetType().Name + " ==\n");
            foreach (Element element in Elements(page))
            {
                string text;
                switch (element)
                {
                    case Label label: text = label.Text; break;
                    case Button button: text = button.Text; break;
                    case Entry entry: text = entry.IsPassword && !string.IsNullOrEmpty(entry.Text) ? new string('*', entry.Text.Length) : entry.Text ?? "(" + entry.Placeholder + ")"; break;
                    case CheckBox checkBox: text = checkBox.IsChecked ? "[x]" : "[ ]"; break;
                    default: continue;
                }
                if (string.IsNullOrEmpty(text) && element.StyleId == null)
                    continue;
                screen.Append("  ").Append(element.StyleId == null ? "" : element.StyleId + " ")
                    .Append(element.GetType().Name).Append(" \"").Append(text.Replace('\n', ' ')).Append('"');
                VisualElement visual = (VisualElement)element;
                if (!visual.IsEnabled)
                    screen.Append(" disabled");
                if (visual.BackgroundColor != Color.Default)
                    screen.Append(" ").Append(visual.BackgroundColor.ToHex());
                screen.Append('\n');
            }
            foreach (AlertArguments alert in Alerts)
                screen.Append("  ALERT ").Append(alert.Title).Append(" | ").Append(alert.Message)
                    .Append(" [").Append(alert.Accept == null ? alert.Cancel : alert.Accept + " / " + alert.Cancel).Append("]\n");
            return screen.ToString();
        }

        // SynchronizationContext: the main thread's queue
        public override void Post(SendOrPostCallback callback, object state) => Queue.Add(() => callback(state));
        public override SynchronizationContext CreateCopy() => this;

        // IPlatformServices
        public bool IsInvokeRequired => Thread.CurrentThread != mainThread;
        public void BeginInvokeOnMainThread(Action action) => Queue.Add(action);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string RuntimePlatform => "Console";
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14; // a console has one font size
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        // Opening a URI: the desktop's opener ($BROWSER, else xdg-open) gets it as its argument
        public void OpenUriAction(Uri uri) => Process.Start(new ProcessStartInfo(Environment.GetEnvironmentVariable("BROWSER") ?? "xdg-open", uri.OriginalString) { UseShellExecute = false });
        public void QuitApplication() => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        // ISystemResourcesProvider
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        // IDeserializer: Application.Properties live for the run only; nothing is stored between runs
        public Task<IDictionary<string, object>> DeserializePropertiesAsync() => Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>());
        public Task SerializePropertiesAsync(IDictionary<string, object> properties) => Task.CompletedTask;
    }
}
