/*
 * Sets up the application root and holds global state in static members: the interface language
 * code, screen and header heights, flags, the logged-in user object, the navigation pages and the
 * local database. Each time the App constructor runs, it resets these statics, works out the
 * header height for the platform and shows a navigation page that opens on CAccueilPage. Other
 * classes read these statics directly. For example, Constants and UrlManager choose French or
 * English text from langueAPP. The database is created only when it is first read.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PririNia
{
    public class App : Xamarin.Forms.Application
    {
        /// <summary>
        /// Set to "FR" by the constructor. Other classes test it with == "FR" or Contains("FR"),
        /// and any other value selects their English text or URLs.
        /// </summary>
        public static string langueAPP;
        private static TodoItemDatabase database;
        //pages
        public static NavigationPage navigationPageHome;
        public static NavigationPage navigationPage;
        public static int screenWidth { get; set; }
        public static int screenHeight { get; set; }
        public static int screenbodyHeight { get; set; }
        public static int screeHeadHeight { get; set; }
        public static List<_Typescoaching> listCoachTypePlle;
        public static bool debutChargementLogin;
        public static bool debuStartApp;
        public static bool debuChargementDetailPage;
        public static bool connecetAndroid;
        public static bool debuStartAccueilApp;
        public static _Login userloginInfo;
        public static Xamarin.Forms.WebView webLogoutDroid;
        public App()
        {
            webLogoutDroid = new WebView();
            userloginInfo = new _Login();
            debuStartAccueilApp = false;
            connecetAndroid = false;
            debutChargementLogin = false;
            debuStartApp = true;
            langueAPP = "FR";
            listCoachTypePlle = new List<_Typescoaching>();
            // Header height depends on the platform. On iOS, a screen 812 or more tall gets 9% of
            // its height, so 896 gives 80.64, which the cast truncates to 80. Shorter iOS screens
            // get 64, and every other platform gets 44. screenHeight is read here, so it has to be
            // assigned before App is constructed. If it is still 0, the 64 branch is taken.
            if (Device.RuntimePlatform == Device.iOS)
            {
                double heightscreen;
                if (screenHeight >= 812)
                {
                    heightscreen = screenHeight * 0.09;
                }
                else
                {
                    heightscreen = 64;
                }
                screeHeadHeight = (int)heightscreen;
            }
            else
            {
                screeHeadHeight = 44;
            }


            // Body height is whatever remains under the header: 896 - 80 = 816 in the example
            // above.
            screenbodyHeight = screenHeight - screeHeadHeight;
            navigationPage = new Xamarin.Forms.NavigationPage(new CAccueilPage());
            MainPage = navigationPage;
        }

        protected override void OnStart()
        {

        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
        
        public static TodoItemDatabase Database
        {
            get
            {
                // The first read creates the database and later reads return the same instance.
                // The file path comes from the platform's IFileHelper, which must be registered
                // with DependencyService.
                if (database == null)
                {
                    database = new TodoItemDatabase(DependencyService.Get<IFileHelper>().GetLocalFilePath("DorraRio.db3"));
                }
                return database;
            }
        }
    }
}
