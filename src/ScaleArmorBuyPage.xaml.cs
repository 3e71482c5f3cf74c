using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using StrategyGame.GameEngine;

namespace StrategyGame
{
	public partial class ScaleArmorBuyPage : ContentPage
	{
		ToDoDatabase database;
		public ScaleArmorBuyPage ()
		{
			InitializeComponent ();
		}
		void PopPage(object sender, EventArgs e)
		{
			Navigation.PopModalAsync ();
		}
		/// <summary>
		/// Both balances are reloaded from the database on every tap.
		/// </summary>
		void BuyButton(object sender, EventArgs e)
		{
			var CoinCost = 0;
			var IronCost = 0;
			database = new ToDoDatabase ();
			var CoinResource = new Resources ();
			var IronResource = new Resources ();
			CoinResource = database.GetResourceCount ("Coins");
			IronResource = database.GetResourceCount ("Iron");
			// Because the test is >=, a balance equal to its cost is enough, and it leaves that
			// resource at exactly 0.
			if (CoinResource.Resource_Count >= CoinCost && IronResource.Resource_Count >= IronCost) {
				// Deducting resources
				CoinResource.Resource_Count -= CoinCost;
				IronResource.Resource_Count -= IronCost;

				// saving resources
				database.SaveResource (CoinResource);
				database.SaveResource (IronResource);
				GlobalSettings.ScaleArmorisActive = true;
			}
			else
				Navigation.PushModalAsync (new NotEnoughResourcesInfo ());
			Navigation.PopModalAsync ();

		}
	}
}
