/*
 * Purchase page whose buy handler compares the stored Coins and Iron counts with their costs. When
 * both suffice it subtracts the costs, saves both rows and sets GlobalSettings.PoleArms5isActive;
 * otherwise it pushes NotEnoughResourcesInfo.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using StrategyGame.GameEngine;



 
namespace StrategyGame
{
    public partial class PoleArms5BuyPage : ContentPage
    {
		private ToDoDatabase database; 

		public PoleArms5BuyPage ()
		{ 
			InitializeComponent ();



		}
		void PopPage(object sender, EventArgs e)
		{
			Navigation.PopModalAsync ();
		}




		void BuyButton (object sender, EventArgs e)
		{

			int coinCost = 0;
			int ironCost = 0;
			database = new ToDoDatabase();

			Resources Coins = new Resources();
			Resources Iron = new Resources();

			Coins = database.GetResourceCount ("Coins");
			Iron = database.GetResourceCount ("Iron");





			// Both resources must cover their cost; with both costs at 0, any count of 0 or more
			// passes.
			if (Coins.Resource_Count >= coinCost && Iron.Resource_Count >= ironCost)  
			{

				Coins.Resource_Count -= coinCost;
				Iron.Resource_Count -= ironCost;

				database.SaveResource (Coins);
				database.SaveResource (Iron);





				GlobalSettings.PoleArms5isActive = true;


			} else {
                Navigation.PushModalAsync(new NotEnoughResourcesInfo());

			}



			// Reached on both paths, so a pop is requested even after a failed purchase.
			Navigation.PopModalAsync ();
		}
    }
}
