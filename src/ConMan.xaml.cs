/*
 * Shows briefly as a modal page; each time it appears, it waits 2.75 seconds and then closes
 * itself.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class ConMan : ContentPage
    {
        public ConMan()
        {
            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            await Task.Delay(2750);
            await Navigation.PopModalAsync();
        }
    }
}
