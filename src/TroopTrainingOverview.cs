/*
 * Trains troops for coins at 5 coins each. The picker's selected item gives the number of troops.
 * Its change handler previews that number and the cost in two labels, and the tap handler takes
 * the coins and adds the troops.
 */
using StrategyGame.GameEngine;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace StrategyGame
{
    public partial class TroopTrainingOverview : ContentPage
    {
        private ToDoDatabase database;

        public TroopTrainingOverview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pops the top modal to close this page.
        /// </summary>
        private void PopPage(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Does nothing until the picker has a selection; its item text must be an integer.
            if (AmountOfTroops.SelectedIndex < 0)
                return;

            var amount = Convert.ToInt32(AmountOfTroops.Items[AmountOfTroops.SelectedIndex]);
            int cost = 5 * amount;

            database = new ToDoDatabase();

            Resources TroopAmount = new Resources();
            Resources CoinAmount = new Resources();

            // Troops are kept as a resource row named Troop, read and saved the same way as Coins.
            TroopAmount = database.GetResourceCount("Troop");
            CoinAmount = database.GetResourceCount("Coins");

            // Coins must cover the cost: with exactly 100 coins, 20 troops are trained. With less,
            // the page closes instead.
            if (CoinAmount.Resource_Count >= cost)
            {
                TroopAmount.Resource_Count += amount;
                CoinAmount.Resource_Count -= cost;
                // The troop and coin rows are saved separately, troops first.
                database.SaveResource(TroopAmount);
                database.SaveResource(CoinAmount);
            }
            else
            {
                Navigation.PopModalAsync();
            }

        }

        private void ResourcePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The preview uses the same 5 coins per troop as the tap handler, so both places must
            // change together.
            var amount = Convert.ToInt32(AmountOfTroops.Items[AmountOfTroops.SelectedIndex]);

            database = new ToDoDatabase();

            int cost = 5 * amount;
            TroopLabel.Text = amount.ToString();
            CoinLabel.Text = cost.ToString();
        }
    }
}
