/*
 * Modal page that sells the advanced leather upgrade. A tap reads the Coins and Iron balances from
 * the database and checks both against their costs. If both are covered, it deducts the costs,
 * saves both records and sets GlobalSettings.AdvancedLeatherisActive; otherwise it pushes the
 * not-enough-resources page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using StrategyGame.GameEngine;

namespace StrategyGame
{
	public partial class AdvancedLeatherBuyPage : ContentPage
	{
		ToDoDatabase database;
		public AdvancedLeatherBuyPage ()
		{
			InitializeComponent ();
		}
		void PopPage(object sender, EventArgs e)
		{
			Navigation.PopModalAsync ();
		}
		void BuyButton(object sender, EventArgs e)
		{
			var CoinCost = 0;
			var IronCost = 0;
			database = new ToDoDatabase ();
			var CoinResource = new Resources ();
			var IronResource = new Resources ();
			CoinResource = database.GetResourceCount ("Coins");
			IronResource = database.GetResourceCount ("Iron");
			// Both balances must cover their costs. With both costs at 0, a balance of 5 passes
			// and stays 5.
			if (CoinResource.Resource_Count >= CoinCost && IronResource.Resource_Count >= IronCost) {
				// Deducting resources
				CoinResource.Resource_Count -= CoinCost;
				IronResource.Resource_Count -= IronCost;

				// saving resources
				database.SaveResource (CoinResource);
				database.SaveResource (IronResource);
				GlobalSettings.AdvancedLeatherisActive = true;
			}
			else
				Navigation.PushModalAsync (new NotEnoughResourcesInfo ());
			Navigation.PopModalAsync ();

		}
	}
}
