/*
 * Home screen controller. When it appears, it makes sure a language row exists, loads it into
 * App.langueAPP and sets the price labels in that language. On the first appearance of an app run
 * with a connection, it also syncs the local database and embeds the intro video in an HTML web
 * view. The close button opens the login page or the main page, depending on the stored connection
 * state. On Android, a web view's navigation opens the main page once after each login.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using PayPal.Forms;
using PayPal.Forms.Abstractions;
using Xamarin.Forms.Xaml;

namespace PririNia
{
    public class CAccueilPage : VAccueilPage
    {
        public bool chargementPageAccueil;

        public CAccueilPage()
        {
            this.chargementPageAccueil = false;
            
            if (Device.RuntimePlatform == Device.Android)
            {
                // The login page sets App.connecetAndroid. Clearing it before the push keeps later
                // navigations of this web view from opening another main page.
                webLogoutios.Navigated += async (sender, e) =>
                {
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        if (App.connecetAndroid)
                        {
                            App.connecetAndroid = false;
                            await App.navigationPage.PushAsync(new MainPageCS());

                        }
                    }
                };
            }

            btnClose.Clicked += async (sender, e) =>
            {
                await sablier.Show();
                // A userConnect result of zero opens the login page. Any other value first loads
                // the stored user into App.userloginInfo and then opens the main page.
                if ( await App.Database.userConnect() == 0)
                {
                    await App.navigationPage.PushAsync(new CtrlLogin());
                    await sablier.Close();
                }
                else
                {
                    App.userloginInfo=  await App.Database.getUser();
                    await App.navigationPage.PushAsync(new MainPageCS(), true);
                   await  sablier.Close();
                }
            };
            GC.Collect();
        }
        protected override async void OnAppearing()
        {
            await sablier.Show();
           if(Device.RuntimePlatform == Device.iOS && await App.Database.userConnect() != 0)
            {
                webLogoutios.Source = await UrlManager.urlConnectionAuto();
            }


            try
            {
                // On first run this seeds a default "FR" row with Id 1, so the GetLanguegAsync
                // read below has a language to return.
                if (!await App.Database.existeLangueCoachAsync())
                {
                    _Langue langue = new _Langue
                    {
                        Id = 1,
                        Langue = "FR"

                    };

                    await App.Database.saveLangueCoachAsync(langue);
                }
                App.langueAPP = (await App.Database.GetLanguegAsync()).Langue;
                
                
                // This uses Contains, not equality, so any stored value holding "FR" selects the
                // French texts.
                if (App.langueAPP.Contains("FR"))
                {
                labelEuroMois.Text = "19,99 € / mois";
                label6Mois_ans.Text = "6 mois à 1 an";
                }
                else
                {
                    labelEuroMois.Text = "19,99 € / month";
                    label6Mois_ans.Text = "6 month à 1 year";
                }

                // App.debuStartAccueilApp is set before the fetch. Later appearances therefore
                // skip the sync and video load, even if those steps threw the first time.
                if (App.debuStartAccueilApp != true)
                {
                    if (await WScontroller_.Connected())
                    {
                
                App.debuStartAccueilApp = true;
                var  introVideo  = await lienVideo();
                 await IncludeSyncroBDD.UpdateBDD();
                        // A video result whose string form contains "null" is taken as no server
                        // answer and gets the offline message.
                        if (introVideo.ToString().Contains("null"))
                        {
                            await  sablier.Close();
                            await this.DisplayAlert("PririNia", Constants.Msgoffline, "Ok");
                        }
                        else
                        {
                        
                         // The poster and the source are couv_video and intro_video passed through
                         // UrlManager.UrlVideo, inside a black, full-size HTML video element.
                         var html2 = new HtmlWebViewSource
                        {
                           Html = @"<html><body style='background: #000;margin: 0 0 0 0'>
                                                                                                                    <video poster='" + UrlManager.UrlVideo(introVideo.couv_video) + "' controls style='background: #000;margin: 0 0 0 0' width='100%' height='100%' src='" + UrlManager.UrlVideo(introVideo.intro_video) + "' frameborder=0' allowfullscreen></video></body></html>"

                        };
                        this.videoPlayer.Source = html2;
                         await sablier.Close();
                        }

                    
                    }

                        else
                        {
                           await sablier.Close();
                           await this.DisplayAlert("PririNia", Constants.Msgoffline, "Ok");
                        }

                }
                else
                {
                   await sablier.Close();
                }


            }

            catch
            {
            // Any exception from the steps above is dropped here after the overlay is closed.
            await sablier.Close();
            }
            GC.Collect();
        }
        /// <summary>
        /// Fetches the intro video record through a new IntroSA instance.
        /// </summary>
        public async Task<_Video> lienVideo()
        {

            IntroSA controllerIntro = new IntroSA();
            return await controllerIntro.getVideoYoutube();
            
        }



    }
}
