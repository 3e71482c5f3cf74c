/*
 * Shows a page that closes itself by popping the modal stack about 3.2 seconds after it appears.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace StrategyGame
{
	public partial class NotEnoughResourcesInfo : ContentPage
	{
		public NotEnoughResourcesInfo ()
		{
			InitializeComponent ();
		}
        protected override async void OnAppearing()
        {

            await Task.Delay(3200);
            // Pops whichever modal page is on top, so this closes only if nothing was pushed above
            // it.
            await Navigation.PopModalAsync();
        }
    }
}
