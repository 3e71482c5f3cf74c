using StrategyGame.GameEngine;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;




namespace StrategyGame
{
    public partial class ChainBuyPage : ContentPage
    {
        ToDoDatabase database;



        public ChainBuyPage()
        {
            InitializeComponent();
        }

        void PopPage(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }
        void BuyButton(object sender, EventArgs e)
        {
            int ironHeal = default(int);
            int coinHeal = default(int);
            ironHeal = 0;
            coinHeal = 0;

            database = new ToDoDatabase();
            Resources Coins = new Resources();
            Resources Iron = new Resources();
            Coins = database.GetResourceCount("Coins");
            Iron = database.GetResourceCount("Iron");

            // Both counts must cover their cost before anything is deducted, so a shortfall in
            // either leaves both unchanged.
            if (Coins.Resource_Count >= coinHeal && Iron.Resource_Count >= ironHeal)
            {
                Coins.Resource_Count = Coins.Resource_Count - coinHeal;
                Iron.Resource_Count = Iron.Resource_Count - ironHeal;

                database.SaveResource(Coins);
                database.SaveResource(Iron);


                // Switched on only after both deductions are saved.
                GlobalSettings.ChainisActive = true;
                
                }
            else
            {
                Navigation.PushModalAsync(new NotEnoughResourcesInfo());
            }

            // Runs on both paths, so this page closes whether or not the upgrade was bought.
            Navigation.PopModalAsync();
        }
    }

}
