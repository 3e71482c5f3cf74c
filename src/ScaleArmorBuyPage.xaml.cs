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
		/// Coins pay ArmorCost and Iron pays FootCost; both balances are reloaded from the database
		/// on every tap.
		/// </summary>
		void BuyButton(object sender, EventArgs e)
		{
			var ArmorCost = 0;
			var FootCost = 0;
			database = new ToDoDatabase ();
			var ArmorResource = new Resources ();
			var FootResource = new Resources ();
			ArmorResource = database.GetResourceCount ("Coins");
			FootResource = database.GetResourceCount ("Iron");
			// Both checks must pass before either balance changes.
			if (ArmorResource.Resource_Count >= ArmorCost && FootResource.Resource_Count >= FootCost) {
				// Deducting resources
				ArmorResource.Resource_Count -= ArmorCost;
				FootResource.Resource_Count -= FootCost;

				// saving resources
				database.SaveResource (ArmorResource);
				database.SaveResource (FootResource);
				GlobalSettings.ScaleArmorisActive = true;
			}
			else
				Navigation.PushModalAsync (new NotEnoughResourcesInfo ());
			// Reached on both branches, so this page closes after a purchase or a failed attempt.
			Navigation.PopModalAsync ();

		}
	}
}
