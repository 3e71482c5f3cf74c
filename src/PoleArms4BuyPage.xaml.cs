using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using StrategyGame.GameEngine;



 
namespace StrategyGame
{
    public partial class PoleArms4BuyPage : ContentPage
    {
		private ToDoDatabase database; 

		public PoleArms4BuyPage ()
		{ 
			InitializeComponent ();



		}
		void PopPage(object sender, EventArgs e)
		{
			Navigation.PopModalAsync ();
		}




		void BuyButton (object sender, EventArgs e)
		{

			int coin = 0;
			int iron = 0;
			database = new ToDoDatabase();

			Resources iVal1 = new Resources();
			Resources iVal2 = new Resources();

			iVal1 = database.GetResourceCount ("Coins");
			iVal2 = database.GetResourceCount ("Iron");





			// Both counts are checked before either is taken, so if one resource is short, neither
			// stored amount changes.
			if (iVal1.Resource_Count >= coin && iVal2.Resource_Count >= iron)  
			{

				iVal1.Resource_Count -= coin;
				iVal2.Resource_Count -= iron;

				database.SaveResource (iVal1);
				database.SaveResource (iVal2);





				GlobalSettings.PoleArms4isActive = true;


			} else {
                Navigation.PushModalAsync(new NotEnoughResourcesInfo());

			}



			// This runs on both paths, so the buy screen closes whether or not the upgrade was
			// bought.
			Navigation.PopModalAsync ();
		}
    }
}
