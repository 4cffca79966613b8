/*
 * List cell that shows one chat message. The constructor builds the labels, a rounded bubble and
 * their containers once, and OnAppearing fills them from the bound _Message and rebuilds the row
 * each time the cell appears. When typeUser contains "Expd", the bubble spans the layout width.
 * Otherwise an 80-unit avatar sits on the left and the bubble is 40 units narrower than its
 * layout. In both cases the bubble and the text stack are laid over each other at the same origin
 * inside one RelativeLayout, so the text is drawn on the bubble.
 */
using System;
using Xamarin.Forms;
namespace PririNia
{
    public class TemplateQr : customViewCell
    {
        /// <summary>
        /// Reused across appearances; only their Text changes per message.
        /// </summary>
        public Label dateMsg, msgTexte;
        /// <summary>
        /// Its colour is set per message in OnAppearing.
        /// </summary>
        public backgroundQrmessage backGrounExpiteur;
        public StackLayout panelMsgQr, stackBackgroundExpediteur, stackExpediteur;
        public RelativeLayout relative_Msg;
        public TemplateQr()
        {
            dateMsg = new Label
            {
                Margin = new Thickness(10, 20, 15, 0),
                TextColor = codeColeur.blanc,
                HorizontalOptions=LayoutOptions.FillAndExpand,

                HorizontalTextAlignment=TextAlignment.Start,
                FontSize=12
            };
            msgTexte = new Label
			{
                Margin = new Thickness(20, 5, 15,10),
				TextColor = codeColeur.blanc,
				HorizontalOptions=LayoutOptions.FillAndExpand,

				HorizontalTextAlignment = TextAlignment.Start,
				FontSize = 14
			};
			// Text column drawn over the bubble; it starts with the same 30-unit right margin as
			// stackBackgroundExpediteur.
			stackExpediteur = new StackLayout
			{
				Spacing=0,
				Margin=new Thickness(0,0,30,0),
				Orientation=StackOrientation.Vertical,
                VerticalOptions=LayoutOptions.Start,
                HorizontalOptions=LayoutOptions.FillAndExpand,
				Children={dateMsg, msgTexte}
			};
            backGrounExpiteur = new backgroundQrmessage
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            // Wrapper that gives the bubble its margin; OnAppearing sets this margin to zero when
            // typeUser lacks "Expd".
            stackBackgroundExpediteur = new StackLayout

            {
                Spacing = 0,
                Margin = new Thickness(0,0,30,0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Children = {backGrounExpiteur }


            };
            // Holds the bubble and text, whose size constraints OnAppearing takes from this
            // layout's own width and height.
            relative_Msg = new RelativeLayout
            {
                

            };
			// Horizontal row that becomes the cell's View; its children are rebuilt on each
			// appearance.
			panelMsgQr = new StackLayout
			{
				Spacing = 0,
                Margin=new Thickness(9,0,9,9),
				Orientation = StackOrientation.Horizontal,
                HorizontalOptions=LayoutOptions.FillAndExpand,

			};
			this.View = panelMsgQr;
			GC.Collect();
        }

        protected override void OnAppearing()
        {
            // Emptied first, so a cell that appears again holds a single copy of its row.
            relative_Msg.Children.Clear();
            panelMsgQr.Children.Clear();
            // BindingContext must be a non-null _Message, and its typeUser must be non-null for
            // the Contains check below.
            dateMsg.Text = "Le " + ((_Message)BindingContext).dateMsg;
			msgTexte.Text = ((_Message)BindingContext).message;
            if((((_Message)BindingContext).typeUser).Contains("Expd"))
			{
				backGrounExpiteur.BackgroundColor = codeColeur.backgroundColorHeader;
				// Added first, so the bubble lies beneath the text stack added next; both start at
				// (0,0) and take the layout's full width and height.
				relative_Msg.Children.Add(stackBackgroundExpediteur,
						Constraint.Constant(0),
						Constraint.Constant(0),
						Constraint.RelativeToParent((parent) => ((RelativeLayout)parent).Width), 
						Constraint.RelativeToParent((parent) => ((RelativeLayout)parent).Height));
				relative_Msg.Children.Add(stackExpediteur,
						Constraint.Constant(0),
						Constraint.Constant(0),
						Constraint.RelativeToParent((parent) => ((RelativeLayout)parent).Width), 
						Constraint.RelativeToParent((parent) => ((RelativeLayout)parent).Height));
                panelMsgQr.Children.Add(relative_Msg);
			}
			else{
				backGrounExpiteur.BackgroundColor = codeColeur.darkGray;
                stackBackgroundExpediteur.Margin=new Thickness(0,0);
				// Both children get the layout width minus 40, e.g. 260 units when the layout is
				// 300 wide, while their height follows the layout.
				relative_Msg.Children.Add(stackBackgroundExpediteur,
						Constraint.Constant(0),
						Constraint.Constant(0),
						Constraint.RelativeToParent((parent) => ((RelativeLayout)parent).Width -40),
						Constraint.RelativeToParent((parent) => ((RelativeLayout)parent).Height));
				relative_Msg.Children.Add(stackExpediteur,
						Constraint.Constant(0),
						Constraint.Constant(0),
						Constraint.RelativeToParent((parent) => ((RelativeLayout)parent).Width-40), 
						Constraint.RelativeToParent((parent) => ((RelativeLayout)parent).Height));
                // A new avatar with the same file is created on each appearance; the previous one
                // left the row with the Clear call at the start.
                Image imDest = new Image
                {
                    HeightRequest=80,
                    WidthRequest=80,
                    Source=ImageSource.FromFile("iconfemme.png"),
                    VerticalOptions=LayoutOptions.Start
                };
                // Child order sets position in the horizontal row, so the avatar sits left of the
                // bubble.
                panelMsgQr.Children.Add(imDest);
                panelMsgQr.Children.Add(relative_Msg);
			}
			GC.Collect();
        }
    }
}
