using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace StrategyGame
{
	public partial class MapLoading : ContentPage
	{
		public MapLoading ()
		{
			InitializeComponent ();
		}
        protected override async void OnAppearing()
        {

            // Closes itself a second after appearing; expects to have been pushed modally.
            await Task.Delay(1000);
            await Navigation.PopModalAsync();
        }
    }
}
