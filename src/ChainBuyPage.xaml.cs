/*
 * Modal page that charges coins and iron from the database when the buy button is clicked, sets
 * the global chain flag on success and otherwise shows a not-enough-resources page before closing
 * itself.
 */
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
            int ironCost = 0;
            int coinCost = 0;

            database = new ToDoDatabase();
            Resources Coins = new Resources();
            Resources Iron = new Resources();
            // Both records are read fresh on each click, so the counts compared below reflect the
            // current saved totals.
            Coins = database.GetResourceCount("Coins");
            Iron = database.GetResourceCount("Iron");

            if (Coins.Resource_Count >= coinCost && Iron.Resource_Count >= ironCost)
            {
                Coins.Resource_Count = Coins.Resource_Count - coinCost;
                Iron.Resource_Count = Iron.Resource_Count - ironCost;

                database.SaveResource(Coins);
                database.SaveResource(Iron);


                // The flag is set only after both reduced totals are saved.
                GlobalSettings.ChainisActive = true;
                
                }
            else
            {
                Navigation.PushModalAsync(new NotEnoughResourcesInfo());
            }

            // This runs in both branches, so the page closes even after the shortage notice is
            // pushed.
            Navigation.PopModalAsync();
        }
    }

}
