/*
 * Shows articles as a paged list: articleslistCoach holds the full result set, and
 * initarticleslistCoach shows it whole or, above ten items, ten at a time with previous and next
 * buttons. Callers set articleslistCoach, put listTous into bodyStack and then call
 * initarticleslistCoach, which wraps bodyStack in a new ScrollView. pageCoach is the offset of the
 * first shown item, labelPaging the zero-based page index, nbrCoach the item count and nbrpage the
 * page count. The loading overlay is hidden one second after rows start appearing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PririNia
{
    public class CtrlTousPage : VTousPage
    {
        public ScrollView scrollViewpageTous;
        public List<_Article> articleslistCoach;
        public ObservableCollection<_Article> articleslistCoachItem;
        public int pageCoach, nbrCoach, labelPaging;
        int nbrpage = 0;
        public CtrlTousPage()
        {

            articleslistCoach = new List<_Article>();
            listTous.ItemSelected += (sender, e) =>
            {
                var listView = sender as ListView;
                // Clearing the selection at once means no row stays highlighted.
                listView.SelectedItem = null;
            };
            listTous.ItemAppearing += async (sender, e) =>
            {
                // Each appearing row starts a one-shot timer, because returning false stops it,
                // and that timer hides the overlay after one second.
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    DependencyService.Get<ILodingPageService>().HideLoadingPage();
                    Task.Run(async () =>
                    {

                    });
                    return false;
                });
            };

            btnPrecedant.Clicked += async (sender, e) =>
            {

                // Previous acts only from the second page on, and the timer checks pageCoach again
                // because several quick taps can each queue a timer.
                if (pageCoach - 10 < nbrCoach && pageCoach >= 10)
                {
                    DependencyService.Get<ILodingPageService>().ShowLoadingPage();
                    Device.StartTimer(TimeSpan.FromSeconds(0.5), () =>
                    {
                        if (pageCoach < 10) return false;
                        labelPaging--;
                        // With 25 items at offset 20, this moves to offset 10 and labelPaging 1,
                        // and the label reads "Page 2/3".
                        pageCoach = pageCoach - 10;
                        labelpag.Text = "Page " + (labelPaging + 1) + "/" + nbrpage;
                        listTous.ItemsSource = listArticesCoash(pageCoach);

                        bodyStack.Children.Clear();
                        bodyStack.Children.Add(listTous);
                        bodyStack.Children.Add(paginationBody);
                        scrollViewpageTous.ScrollToAsync(0, 0, false);
                        return false;
                    });

                }
            };
            btnSuivant.Clicked += async (sender, e) =>
            {

                // With 25 items, next moves the offset from 0 to 10 to 20 and then stops, because
                // 20 + 10 is not below 25.
                if (pageCoach + 10 < nbrCoach)
                {
                    DependencyService.Get<ILodingPageService>().ShowLoadingPage();
                    Device.StartTimer(TimeSpan.FromSeconds(0.5), () =>
                    {
                        if (pageCoach + 10 >= nbrCoach) return false;
                        labelPaging++;
                        pageCoach = pageCoach + 10;
                        labelpag.Text = "Page " + (labelPaging + 1) + "/" + nbrpage;
                        listTous.ItemsSource = listArticesCoash(pageCoach);

                        // The body is rebuilt as the list followed by the pagination bar.
                        bodyStack.Children.Clear();
                        bodyStack.Children.Add(listTous);
                        bodyStack.Children.Add(paginationBody);

                        scrollViewpageTous.ScrollToAsync(0, 0, false);
                        return false;
                    });
                }
            };
            GC.Collect();

        }
        public void initarticleslistCoach()
        {
            labelPaging = 0;
            pageCoach = 0;
            nbrCoach = articleslistCoach.Count();
            // 25 items give ceiling(2.5) = 3 pages, and an empty list gives 0.
            nbrpage = (int)Math.Ceiling(nbrCoach / 10.0);
            // Ten or fewer items are shown whole, and no pagination bar is added.
            if (nbrCoach <= 10)
            {
                listTous.ItemsSource = articleslistCoach;
            }
            else
            {
                bodyStack.Children.Add(paginationBody);
                listTous.ItemsSource = listArticesCoash(0);
                labelpag.Text = "Page 1" + "/" + nbrpage;
            }
            // Content is replaced by a new ScrollView on each call, and that is the view the
            // paging handlers scroll back to the top.
            Content = scrollViewpageTous = new ScrollView
            {
                Margin = new Thickness(0, 0),
                Orientation = ScrollOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = bodyStack
            };
            GC.Collect();
        }
        /// <summary>
        /// page is an item offset rather than a page number; Skip and Take return fewer items near
        /// the end, so offset 20 of 25 gives five.
        /// </summary>
        public List<_Article> listArticesCoash(int page)
        {
            if (page + 10 <= nbrCoach)
            {
                return articleslistCoach.Skip(page).Take(10).ToList();
            }
            else
            {
                return articleslistCoach.Skip(page).Take(10).ToList();
            }

        }
    }
}
