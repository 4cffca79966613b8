/*
 * Builds a profile header block 150 units tall: a banner image stretched over the whole area, with
 * a profile picture layered on top. Both images sit in one relative layout at the same origin, and
 * each is constrained to the layout's full width and height. The profile image is added second, so
 * it draws over the banner.
 */
using Xamarin.Forms;

namespace PririNia
{
    public class viewProfil : StackLayout
    {
        /// <summary>Contient l'image Profil</summary>
        public Image profilImg;


        public viewProfil()
        {
            //Contient la baniere
            Image bannierImg = new Image
            {
                Source = ImageSource.FromFile("backgroundProfil.jpg"),
                Aspect =  Aspect.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };



            // Unlike the banner's Aspect.Fill, AspectFit keeps the picture's proportions and fits
            // it inside whatever bounds the layout gives it. The field is typed as Image, so
            // outside code sees only Image members.
            profilImg = new ImgProfilCircle
            {

                Aspect = Aspect.AspectFit,
                Source = ImageSource.FromFile("iconfemme.png"),
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 120,
                HeightRequest = 120,
                Margin = new Thickness(0, 10, 0, 0),

            };




            RelativeLayout containerProfil = new RelativeLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = {
                            {
                                bannierImg,
                                Constraint.Constant (0),
                                Constraint.Constant (0),
                                Constraint.RelativeToParent ((parent) => {
                                    return parent.Width;}),
                                Constraint.RelativeToParent ((parent) => {
                                    return parent.Height;})

                            },
                            {
                                profilImg,
                                Constraint.Constant (0),
                                Constraint.Constant (0),
                                Constraint.RelativeToParent ((parent) => {
                                    return parent.Width;}),
                                Constraint.RelativeToParent ((parent) => {
                                    return parent.Height;})

                            }
                        }


            };


            // Fixes the block's height. The relative layout fills the block, so the banner covers
            // the block's full width by 150 units.
            HeightRequest = 150;
            Children.Add(containerProfil);
            Margin = new Thickness(0, 0, 0, 20);
            HorizontalOptions = LayoutOptions.FillAndExpand;
            Spacing = 0;



        }



    }

}
