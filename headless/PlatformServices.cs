using System;
using System.IO;
using PririNia.Headless;
using Xamarin.Forms;

[assembly: Dependency(typeof(FileHelper))]
[assembly: Dependency(typeof(BaseUrl))]
[assembly: Dependency(typeof(LodingPageService))]

namespace PririNia.Headless
{
    /// <summary>Files of the app in the user's data folder.</summary>
    public class FileHelper : IFileHelper
    {
        public string GetLocalFilePath(string filename)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "PririNia");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, filename);
        }
    }

    /// <summary>The folder that holds the bundled Content/ pages.</summary>
    public class BaseUrl : IBaseUrl
    {
        public string Get() => AppContext.BaseDirectory;
    }

    /// <summary>The loading page, shown over the screen as the phone's dialog would.</summary>
    public class LodingPageService : ILodingPageService
    {
        ContentPage page;

        public void InitLoadingPage(ContentPage loadingIndicatorPage = null)
        {
            page = loadingIndicatorPage;
        }

        public void ShowLoadingPage()
        {
            if (page == null)
                return;
            Console.WriteLine("[head] loading page shown: " + page.GetType().Name);
            page.IsPlatformEnabled = true;
            page.SendAppearing();
        }

        public void HideLoadingPage()
        {
            if (page == null)
                return;
            Console.WriteLine("[head] loading page hidden: " + page.GetType().Name);
            page.SendDisappearing();
        }
    }
}
