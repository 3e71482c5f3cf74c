/*
 * Researches one WoodBuilding technology level on tap. It reads the Wood row and the WoodBuilding
 * building row, and on success saves both and shows the new level in an alert.
 */
using System;
using StrategyGame.GameEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class TechnologyOverview : ContentPage
    {
        private ToDoDatabase database;

        public TechnologyOverview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returning true consumes the hardware back button, so that press does not leave the page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            database = new ToDoDatabase();

            Buildings WoodBuilding = new Buildings();
            Resources Wood = database.GetResourceCount("Wood");

            WoodBuilding = database.GetBuildingName("WoodBuilding");
            // Research needs at least 51 Wood and costs 50. The WoodBuilding technology count and
            // the Wood row are saved.
            if (Wood.Resource_Count > 50)
            {
                WoodBuilding.Technology_Count += 1;
                Wood.Resource_Count -= 50;
                // The building row is written through SaveBuildingTechnology, while the build
                // pages use SaveBuilding.
                database.SaveBuildingTechnology(WoodBuilding);
                database.SaveResource(Wood);
                // The alert shows the raised count, for example 1 when the count was 0 before.
                DisplayAlert("Task", WoodBuilding.Technology_Count.ToString(), "ok");
            }
            else
            {
                DisplayAlert("Not enough resources", "There are not enough resources in the stock. Buy the resources from the market or wait until you collected enough resources.", "Ok");
            }
        }
    }
}
