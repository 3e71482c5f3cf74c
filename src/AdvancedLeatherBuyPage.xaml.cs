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
			var ArmorCost = 0;
			var FootCost = 0;
			database = new ToDoDatabase ();
			var ArmorResource = new Resources ();
			var FootResource = new Resources ();
			ArmorResource = database.GetResourceCount ("Coins");
			FootResource = database.GetResourceCount ("Iron");
			// Both balances must cover their costs before anything is deducted, so a shortfall in
			// either leaves both stored counts unchanged.
			if (ArmorResource.Resource_Count >= ArmorCost && FootResource.Resource_Count >= FootCost) {
				// Deducting resources
				ArmorResource.Resource_Count -= ArmorCost;
				FootResource.Resource_Count -= FootCost;

				// saving resources
				database.SaveResource (ArmorResource);
				database.SaveResource (FootResource);
				// Set only after both balances are saved.
				GlobalSettings.AdvancedLeatherisActive = true;
			}
			else
				Navigation.PushModalAsync (new NotEnoughResourcesInfo ());
			// Runs on both branches, so this page closes whether or not the purchase went through.
			Navigation.PopModalAsync ();

		}
	}
}
