using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using FormsHost;
using Portal;
using PririNia.Headless;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PririNia.Tests
{
    /// <summary>
    /// One run of the app from its start: the portal stand-in on 127.0.0.1 (or nothing there when
    /// it is down), the PRIRINIA_PORTAL setting, a fresh user data folder and the head's own start.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        readonly int firstAlert, firstError;
        public PortalServer Portal { get; private set; }
        public App App { get; private set; }

        public AppSession(bool portalUp = true)
        {
            var home = Path.Combine(Path.GetTempPath(), "pririnia-tests", Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            // The app keeps its database in a static field: a new run starts without it.
            var field = typeof(App).GetField("database", BindingFlags.NonPublic | BindingFlags.Static);
            (field.GetValue(null) as TodoItemDatabase)?.database.CloseAsync().Wait();
            field.SetValue(null, null);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            if (portalUp)
                Portal = PortalServer.StartAsync(port).Result;
            Environment.SetEnvironmentVariable("PRIRINIA_PORTAL", "http://127.0.0.1:" + port);
            firstAlert = Host.Alerts.Count;
            firstError = Host.Errors.Count;
            Restart();
        }

        /// <summary>Starts the app again on the same data, as the start program does.</summary>
        public void Restart()
        {
            App = PririNia.Headless.Program.Start();
            Idle();
        }

        public void StopPortal()
        {
            Portal.DisposeAsync().AsTask().Wait();
            Portal = null;
        }

        public void Dispose()
        {
            Host.WaitIdle(TimeSpan.FromSeconds(20));
            Portal?.DisposeAsync().AsTask().Wait();
            Assert.Empty(Host.Errors.Skip(firstError));
        }

        public void Idle() => Assert.True(Host.WaitIdle(TimeSpan.FromSeconds(60)), "the app did not settle");

        public void Do(Action action)
        {
            Host.Run(action);
            Idle();
        }

        public T Get<T>(Func<T> func) => Host.Run(func);

        public void Click(Button button) => Do(() => button.SendClicked());

        public void Tap(View view) => Do(() =>
        {
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                tap.SendTapped(view);
        });

        public void Type(Entry entry, string text) => Do(() => entry.Text = text);

        public void TapRow(ListView list, int index) => Do(() => list.NotifyRowTapped(index, list.TemplatedItems[index]));

        /// <summary>A row scrolled out of view and back: the platform lets its cell appear again.</summary>
        public void AppearAgain(ListView list, int index) => Do(() => list.TemplatedItems[index].SendAppearing());

        /// <summary>Lays the page out at screen size, as the platform does when it draws it.</summary>
        public void LayOut(Page page) => Do(() =>
        {
            Enable(page);
            page.Layout(new Rectangle(0, 0, App.screenWidth, App.screenHeight));
        });

        static void Enable(Element element)
        {
            if (element is VisualElement visual)
                visual.IsPlatformEnabled = true;
            foreach (var child in ((IElementController)element).LogicalChildren)
                Enable(child);
        }

        /// <summary>What the app printed while the action ran.</summary>
        public string Printed(Action action)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try { action(); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        /// <summary>A link clicked inside the page shown by the web view.</summary>
        public void FollowLink(WebView webView, string url) => Do(() =>
            ((IWebViewController)webView).SendNavigating(new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url)));

        /// <summary>Messages of the alerts shown in this run.</summary>
        public List<string> Alerts => Host.Alerts.Skip(firstAlert).Select(a => a.Message).ToList();

        public string LastAlert => Alerts.LastOrDefault();

        public Page Top => Get(() => App.navigationPage.CurrentPage);

        public Page DetailTop => Get(() => App.navigationPageHome.CurrentPage);

        public List<T> Rows<T>() where T : new() => App.Database.database.Table<T>().ToListAsync().Result;

        public MainPageCS SignIn(string login = "marie", string password = "Coaching-2026")
        {
            if (!(Top is CtrlLogin))
                Click(((CAccueilPage)Top).btnClose);
            var page = (CtrlLogin)Top;
            Type(page.entryLogin, login);
            Type(page.entryPassword, password);
            Click(page.btnConnexion);
            return Top as MainPageCS;
        }

        public static string Url(WebView webView) => Host.Run(() => (webView.Source as UrlWebViewSource)?.Url);
    }
}
