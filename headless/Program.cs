using System;
using System.Threading;
using FormsHost;
using Xamarin.Forms;

namespace PririNia.Headless
{
    /// <summary>
    /// The platform head: starts the Forms host, points the app at the portal given by the
    /// PRIRINIA_PORTAL setting and runs the App until stopped.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Start();
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts the host (once) and a new App as its main page, as the phone's head does.</summary>
        public static App Start()
        {
            App.screenWidth = 360;
            App.screenHeight = 640;
            Host.Start(App.screenWidth, App.screenHeight, new FileHelper().GetLocalFilePath("store"));
            var portal = Environment.GetEnvironmentVariable("PRIRINIA_PORTAL");
            if (!string.IsNullOrEmpty(portal))
                UrlManager.baseUrl = portal;
            var app = Host.Run(() => new App());
            // The hidden web view that opens the web session after sign-in lives on no page.
            Host.Attach(App.webLogoutDroid);
            return app;
        }
    }
}
