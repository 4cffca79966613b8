// Part of the stand-in for the phone's Xamarin.Forms platform (see Host.cs). It does for shown pages
// what a platform does: Appearing and Disappearing, alerts, web view loads, list view cells.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    public static partial class Host
    {
        static List<Page> shown = new List<Page>();
        static readonly List<AlertArguments> alerts = new List<AlertArguments>();
        static readonly Queue<bool> answers = new Queue<bool>();
        static readonly HashSet<ListView> listViews = new HashSet<ListView>();
        // The watched web views, each with the number of its latest load.
        static readonly Dictionary<WebView, int> loadVersions = new Dictionary<WebView, int>();
        static int loads;
        static bool raising;

        // One cookie store for all web views, as on a phone.
        static readonly HttpClient web = new HttpClient(new HttpClientHandler
        {
            AllowAutoRedirect = false,
            CookieContainer = new CookieContainer(),
            // A local development server's own certificate is taken, as a developer's phone would.
            ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) =>
                errors == System.Net.Security.SslPolicyErrors.None || request.RequestUri.IsLoopback
        })
        { Timeout = TimeSpan.FromSeconds(15) };

        /// <summary>Alerts shown so far.</summary>
        public static List<AlertArguments> Alerts { get { lock (alerts) return new List<AlertArguments>(alerts); } }

        /// <summary>Answers for the next alerts that ask a question; without one, accept is answered.</summary>
        public static void AnswerNext(params bool[] next)
        {
            lock (answers)
                foreach (var answer in next)
                    answers.Enqueue(answer);
        }

        /// <summary>A web view that is on no page but that the head keeps loaded, as a hidden native view.</summary>
        public static void Attach(WebView webView) => Run(() => Watch(webView));

        /// <summary>
        /// Alerts are answered at once with no dialog shown, unlike the platform, which waits for
        /// the user's tap: a question takes the next answer queued by AnswerNext or else its accept
        /// button, and an alert without an accept button is answered false.
        /// </summary>
        static void OnAlert(Page page, AlertArguments args)
        {
            bool answer = args.Accept != null;
            lock (answers)
                if (answer && answers.Count > 0)
                    answer = answers.Dequeue();
            lock (alerts)
                alerts.Add(args);
            Print($"alert \"{args.Title}\": {args.Message} [{args.Accept}] [{args.Cancel}] -> {(answer ? args.Accept : args.Cancel)}");
            args.SetResult(answer);
        }

        /// <summary>After each piece of UI work: pages that came on or left the screen, and what they hold.</summary>
        static void Refresh()
        {
            for (int round = 0; round < 10; round++)
            {
                var now = new List<Page>();
                var main = Application.Current?.MainPage;
                if (main != null)
                {
                    var modals = main.Navigation.ModalStack;
                    Collect(modals.Count > 0 ? modals[modals.Count - 1] : main, now);
                }
                var gone = shown.Where(p => !now.Contains(p)).Reverse().ToList();
                var coming = now.Where(p => !shown.Contains(p)).ToList();
                shown = now;
                if (gone.Count == 0 && coming.Count == 0)
                    break;
                foreach (var page in gone)
                {
                    Print("disappearing: " + page.GetType().Name);
                    page.SendDisappearing();
                }
                foreach (var page in coming)
                {
                    Print("appearing: " + page.GetType().Name);
                    page.IsPlatformEnabled = true;
                    page.SendAppearing();
                }
            }
            foreach (var page in shown)
                Scan(page);
        }

        static void Collect(Page page, List<Page> list)
        {
            list.Add(page);
            if (page is NavigationPage navigation && navigation.CurrentPage != null)
                Collect(navigation.CurrentPage, list);
            if (page is FlyoutPage flyout)
            {
                if (flyout.Flyout != null)
                    Collect(flyout.Flyout, list);
                if (flyout.Detail != null)
                    Collect(flyout.Detail, list);
            }
        }

        static void Scan(Element element)
        {
            if (element is WebView webView)
                Watch(webView);
            if (element is ListView listView && listViews.Add(listView))
            {
                listView.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == ItemsView<Cell>.ItemsSourceProperty.PropertyName)
                        ui.Post(_ => ShowCells(listView), null);
                };
                ShowCells(listView);
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                if (!(child is Page))
                    Scan(child);
        }

        /// <summary>Makes the list's cells from its ItemTemplate and lets each appear.</summary>
        static void ShowCells(ListView listView)
        {
            var cells = listView.TemplatedItems;
            // Every templated cell is made and appears at once, however long the list, whereas a
            // platform list view makes and shows only the rows that come on screen.
            for (int i = 0; i < cells.Count; i++)
            {
                var cell = cells[i];
                cell.SendAppearing();
                ((IListViewController)listView).SendCellAppearing(cell);
            }
        }

        static void Watch(WebView webView)
        {
            if (!loadVersions.TryAdd(webView, 0))
                return;
            webView.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == WebView.SourceProperty.PropertyName)
                    ui.Post(_ => Load(webView, null), null);
            };
            // A link followed inside the page: its Navigating was raised by the page, not here.
            webView.Navigating += (sender, e) =>
            {
                if (!raising && !e.Cancel)
                    ui.Post(_ => Load(webView, e.Url), null);
            };
            if (webView.Source != null)
                ui.Post(_ => Load(webView, null), null);
        }

        /// <summary>
        /// Loads the web view's source, or a link already announced by Navigating, then raises
        /// Navigated. A newer load of the same web view stops this one.
        /// </summary>
        static async void Load(WebView webView, string link)
        {
            int version = ++loadVersions[webView];
            // HTML content is neither parsed nor drawn in this stub: Navigated reports Success at
            // once.
            if (link == null && webView.Source is HtmlWebViewSource html)
            {
                Navigated(webView, html, html.BaseUrl, WebNavigationResult.Success);
                return;
            }
            string url = link ?? (webView.Source as UrlWebViewSource)?.Url;
            if (url == null)
                return;
            Interlocked.Increment(ref loads);
            try
            {
                var result = WebNavigationResult.Failure;
                for (int hop = 0; hop < 10; hop++)
                {
                    if ((hop > 0 || link == null) && !Navigating(webView, url))
                        return;
                    // Only the address and the response status count here: the page body is never
                    // shown and its scripts never run, so nothing inside the page loads or
                    // navigates by itself, as it would in a platform web view.
                    if (!url.StartsWith("http://") && !url.StartsWith("https://"))
                    {
                        var path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
                        result = File.Exists(path) ? WebNavigationResult.Success : WebNavigationResult.Failure;
                        break;
                    }
                    HttpResponseMessage response;
                    try
                    {
                        response = await web.GetAsync(url);
                    }
                    catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
                    {
                        Print($"web view could not load {url}: {e.Message}");
                        break;
                    }
                    if (loadVersions[webView] != version)
                        return;
                    if ((int)response.StatusCode >= 300 && (int)response.StatusCode < 400 && response.Headers.Location != null)
                    {
                        url = new Uri(new Uri(url), response.Headers.Location).ToString();
                        continue;
                    }
                    result = response.IsSuccessStatusCode ? WebNavigationResult.Success : WebNavigationResult.Failure;
                    break;
                }
                Navigated(webView, new UrlWebViewSource { Url = url }, url, result);
            }
            finally
            {
                Interlocked.Decrement(ref loads);
            }
        }

        static bool Navigating(WebView webView, string url)
        {
            var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
            Print("web view navigating: " + url);
            raising = true;
            try { ((IWebViewController)webView).SendNavigating(args); }
            finally { raising = false; }
            if (args.Cancel)
                Print("web view navigation cancelled: " + url);
            return !args.Cancel;
        }

        static void Navigated(WebView webView, WebViewSource source, string url, WebNavigationResult result)
        {
            Print($"web view navigated: {url ?? "(html)"} {result}");
            ((IWebViewController)webView).SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, url, result));
        }
    }
}
