/*
 * Builds one StoneBuilding. BuildLumberjackNow loads Stone, Wood, the StoneBuilding building row
 * and a resource row also named StoneBuilding, takes 100 Stone and 100 Wood, and raises both
 * StoneBuilding counts by one. If either stock is short it opens NotEnoughResourcesInfo and saves
 * nothing.
 */
using System;
using StrategyGame.GameEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class StoneMasonBuilding : ContentPage
    {
        private ToDoDatabase database;

        public StoneMasonBuilding()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returning true consumes the hardware back button, so the page can only be left through
        /// PopPage.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
        private async void BuildLumberjackNow(object sender, EventArgs e)
        {
            database = new ToDoDatabase();

            Buildings building = new Buildings();
            Resources newStone = new Resources();
            Resources newWood = new Resources();
            Resources newQuarry = new Resources();

            newQuarry = database.GetResourceCount("StoneBuilding");
            newStone = database.GetResourceCount("Stone");
            newWood = database.GetResourceCount("Wood");
            building = database.GetBuildingName("StoneBuilding");

            // Wood is checked before Stone, and each needs at least 100. With 150 Wood and 120
            // Stone, the build leaves 50 Wood and 20 Stone.
            if (newWood.Resource_Count > 99)
            {
                if (newStone.Resource_Count > 99)
                {
                    building.Building_Count += 1;
                    newStone.Resource_Count -= 100;
                    newWood.Resource_Count -= 100;
                    newQuarry.Resource_Count += 1;

                    // All four changed records are saved, each with its own call.
                    database.SaveResource(newQuarry);
                    database.SaveBuilding(building);
                    database.SaveResource(newStone);
                    database.SaveResource(newWood);
                }
                else
                {
                    await Navigation.PushModalAsync(new NotEnoughResourcesInfo());
                }
            }
            else
            {
                await Navigation.PushModalAsync(new NotEnoughResourcesInfo());
            }

        }

        private void PopPage(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }
    }
}
