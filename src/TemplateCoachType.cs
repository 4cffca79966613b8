/*
 * List cell that shows one coaching type's name in white, copied from the bound _Typescoaching
 * each time the cell appears.
 */
using Xamarin.Forms;

namespace PririNia
{
    public class TemplateCoachType : customViewCell
    {
        public labelSousmenue labelSousMenueCoach;
        public TemplateCoachType()
        {

            labelSousMenueCoach = new labelSousmenue
            {
                TextColor = codeColeur.blanc,
            };
            var stackTxtBtn = new StackLayout
            {                
                Children = { labelSousMenueCoach }
            };
            View = stackTxtBtn;
        }

        protected override void OnAppearing()
        {
            labelSousMenueCoach.Text = ((_Typescoaching)BindingContext).name;
        }
    }
}
