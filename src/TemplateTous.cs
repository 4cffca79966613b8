/*
 * List cell that shows one _Article as a card. The constructor builds the views once, and
 * OnAppearing fills or reshapes them from the bound article each time the cell appears. The card
 * lays a column over a WebView that paints the article image under a dark gradient. The column
 * holds a header row with a category badge, level text and a star, followed by the title and
 * description. A title containing "null" hides the card. A title containing "VIDEO" replaces the
 * column's content with an embedded video player. Any other title fills the card and wires a tap
 * that opens the article page. Branches put back the visibility, input setting and child views
 * that other branches change.
 */
using System;
using System.Net;
using Xamarin.Forms;
namespace PririNia
{
    public class TemplateTous : customViewCell
    {
        /// <summary>
        /// Badge background and category icon share a 75x75 slot; ImgStart is the star shown beside
        /// the level text.
        /// </summary>
        public Image imgBacktypeImg, backgroundImage, imgCatArtisan, ImgStart;
        /// <summary>
        /// Paints the article image as a CSS background, full size behind stackCell.
        /// </summary>
        public WebView backgroundImageWebview;
        public StackLayout videoView, stackCell,hautCell, pamelLabel;
        /// <summary>
        /// False until the first article appearance attaches the Tapped handler; it is never reset.
        /// </summary>
        bool tapAjoute;
        public RelativeLayout relativeCell;
        public Label titreArt, typeAbonCoach, description;
        public TemplateTous()
        {
            imgBacktypeImg = new Image
            {
                Source=ImageSource.FromFile("imgBacktypeImg.png"),
                HorizontalOptions=LayoutOptions.FillAndExpand,
                VerticalOptions=LayoutOptions.StartAndExpand
            };
            imgCatArtisan = new Image
			{
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // Fixed 75x75 box; both images added below are pinned at (0,0) with size 75, so the
            // category icon is drawn on top of the badge background.
            RelativeLayout relativeImage = new RelativeLayout
            {
                HeightRequest = 75,
                WidthRequest = 75,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                HorizontalOptions=LayoutOptions.StartAndExpand,

            };
            relativeImage.Children.Add(imgBacktypeImg,
					  Constraint.Constant(0),
					  Constraint.Constant(0),
					  Constraint.RelativeToParent((parent) => 75),
					  Constraint.RelativeToParent((parent) => 75));

			relativeImage.Children.Add(imgCatArtisan,
					   Constraint.Constant(0),
					   Constraint.Constant(0),
					   Constraint.RelativeToParent((parent) => 75),
					   Constraint.RelativeToParent((parent) => 75));
              // Level text on the right of the header row, hidden together with ImgStart when the
              // level contains "Gratuit".
              typeAbonCoach= new Label
		     {
		     	FontSize=13,
		        FontAttributes=FontAttributes.Bold,
		        TextColor=codeColeur.colorLabelStart,
		        Margin=new Thickness(0,10,5,0),
                HorizontalOptions=LayoutOptions.End,
		        VerticalOptions=LayoutOptions.StartAndExpand
		     };
		     ImgStart = new Image
		     {
                Source=ImageSource.FromFile("start.png"),
		     	Margin=new Thickness(0,10,0,0),
                HorizontalOptions=LayoutOptions.End,
		        VerticalOptions=LayoutOptions.StartAndExpand
		     };
            // Header row with the badge slot on the left, then the level text and star aligned to
            // the end.
            hautCell = new StackLayout
            {
                Margin = new Thickness(0,0,10,0),
                Spacing = 0,
                Padding = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions=LayoutOptions.FillAndExpand,
                Children = {
                    relativeImage,
					typeAbonCoach,
                    ImgStart
		},
                VerticalOptions=LayoutOptions.StartAndExpand,
            };
            titreArt = new Label
            {
                TextColor = codeColeur.blanc,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                 VerticalOptions=LayoutOptions.End,

                FontSize = 20,
                FontAttributes = FontAttributes.Bold,
            };
            description = new Label
            {
                TextColor = codeColeur.blanc,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions=LayoutOptions.EndAndExpand,

                Margin = new Thickness(0, 0, 0, 0),
                FontSize = 12,
            };



            // Title and description block, held at the bottom of the card by EndAndExpand.
            pamelLabel = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions=LayoutOptions.EndAndExpand,
                Spacing = 0,
                Margin = new Thickness(10, 0, 10, 10),
                Children = {
                    titreArt,
                    description}
            };
            // Card content column; OnAppearing empties it for video articles and refills it with
            // hautCell and pamelLabel for other articles.
            stackCell = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 0),
                Padding = new Thickness(0, 0),
                HorizontalOptions=LayoutOptions.FillAndExpand,
                VerticalOptions=LayoutOptions.FillAndExpand,
                Spacing = 0,


                Children = {hautCell,
                   
                    pamelLabel,
                }

            };
        backgroundImageWebview = new WebView
            {

                Margin = new Thickness(0, 0,0,0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };




            // InputTransparent keeps touches away from the WebViews and labels inside; video
            // articles turn it off so the player controls can be used.
            relativeCell = new RelativeLayout
            {
                InputTransparent = true,
                Margin=new Thickness(9,0,9,10),

            };
            // Added first, so the background WebView lies under stackCell; both fill the layout.
            relativeCell.Children.Add(backgroundImageWebview,
						  Constraint.Constant(0),
						  Constraint.Constant(0),
						  Constraint.RelativeToParent((parent) => parent.Width),
						  Constraint.RelativeToParent((parent) => parent.Height));

            relativeCell.Children.Add(stackCell,
					      Constraint.Constant(0),
					      Constraint.Constant(0),
					      Constraint.RelativeToParent((parent) => parent.Width),
					      Constraint.RelativeToParent((parent) => parent.Height));

			this.View = relativeCell;
			GC.Collect();
		}

        protected override void OnAppearing()
        {
            // BindingContext must be a non-null _Article with a non-null title; levels and
            // description are read later in the article branch.
            if (((_Article)BindingContext).title.Contains("null"))
            {
                backgroundImageWebview.IsVisible = false;
                stackCell.IsVisible = false;
            }
            else
            {
                // A cell hidden for a placeholder before is shown again.
                backgroundImageWebview.IsVisible = true;
                stackCell.IsVisible = true;
                if (!((_Article)BindingContext).title.Contains("VIDEO"))
                {
                    // The card content that a video cell replaced is put back.
                    relativeCell.InputTransparent = true;
                    // The column is rebuilt only after a video appearance has cleared it, keeping
                    // the header above the labels.
                    if (!stackCell.Children.Contains(hautCell))
                    {
                        stackCell.Children.Clear();
                        stackCell.Children.Add(hautCell);
                        stackCell.Children.Add(pamelLabel);
                    }
                   
                    try
                    {
                        // If building the URL or the source throws, the exception is swallowed and
                        // the card keeps its previous background.
                        var url = UrlManager.UrlImage(((_Article)BindingContext).img);

                        // CssUrl percent-escapes the URL for the unquoted CSS url(), then
                        // HtmlEncode makes it fit the single-quoted style attribute; the 0.45
                        // black gradient darkens the image under the white text.
                        backgroundImageWebview.Source = new HtmlWebViewSource
                        {
                            Html = @"<html>
                                            <body style='margin: 0 0 0 0;'>
                                            <div style ='background:linear-gradient(rgba(0, 0, 0, 0.45),rgba(0, 0, 0, 0.45)), url(" + WebUtility.HtmlEncode(CssUrl(url)) + ");background-size: cover;height: 100%;margin: 0 0 0 0;' ></div></body></html>"
                        };

                    }
                    catch { }
                    // Added on the first appearance only, so one tap opens the article once.
                    if (!tapAjoute)
                    this.Tapped += async (sender, e) =>
                        {

                            // BindingContext is read when the tap happens, not when the handler is
                            // attached, so a reused cell opens the article it shows at that
                            // moment.
                            await ControllerPage.mainPage.changePagePopModalPririNia((_Article)BindingContext);
                        };
                    tapAjoute = true;



                    // The level text is hidden here but still assigned below.
                    if (((_Article)BindingContext).levels.Contains("Gratuit"))
                    {
                        typeAbonCoach.IsVisible = false;
                        ImgStart.IsVisible = false;
                    }
                    typeAbonCoach.Text = ((_Article)BindingContext).levels;
                    // Title and description pass through Stringfonc.Stringlimit with limits of 25
                    // and 100.
                    titreArt.Text = Stringfonc.Stringlimit(((_Article)BindingContext).title, 25);
                    description.Text = Stringfonc.Stringlimit(((_Article)BindingContext).description, 100);
                    try
                    {
                        // If choosing or loading the category image throws, the badge background
                        // is hidden instead.
                        imgCatArtisan.Source=ImageSource.FromFile(
									ConstatcatCosh.choixCat(((_Article)BindingContext).idCateg));

                    }
                    catch
                    {
						imgBacktypeImg.IsVisible = false;
                    }
                }
                else
				{
                    // Input is enabled so the video controls receive touches.
                    relativeCell.InputTransparent = false;
					// Header and labels are removed here; the next article appearance puts them
					// back.
					stackCell.Children.Clear();
					// A fresh WebView is created on each video appearance; the Clear above drops
					// the previous one.
					WebView webView_back = new WebView
					{
						Margin = new Thickness(0,0,0,0),
						VerticalOptions = LayoutOptions.FillAndExpand,
						HorizontalOptions = LayoutOptions.FillAndExpand,

					};
					// Poster and source both come from UrlManager.UrlVideo and are HTML-encoded
					// for their single-quoted attributes.
					webView_back.Source = new HtmlWebViewSource
					{
						Html = @"<html><body style='background: #000;margin: 0 0 0 0'>
                                                            <video  poster='" + WebUtility.HtmlEncode(UrlManager.UrlVideo(((_Article)BindingContext).img)) + "' controls width='100%' height='100%' src='" + WebUtility.HtmlEncode(UrlManager.UrlVideo(((_Article)BindingContext).url)) + "' ></ video></body></html>"
					};
                    stackCell.Children.Add(webView_back);
                    
                }
            }
            GC.Collect();
        }

        /// <summary>
        /// Percent-encodes backslash, quotes, parentheses, space, CR and LF, which would otherwise
        /// end or break an unquoted CSS url(); null becomes empty. For example, "a b(1).jpg"
        /// becomes "a%20b%281%29.jpg". Existing % signs are left unchanged.
        /// </summary>
        private static string CssUrl(string url)
        {
            return (url ?? string.Empty)
                .Replace("\\", "%5C")
                .Replace("\"", "%22")
                .Replace("'", "%27")
                .Replace("(", "%28")
                .Replace(")", "%29")
                .Replace(" ", "%20")
                .Replace("\r", "%0D")
                .Replace("\n", "%0A");
        }
    }
}
