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
        /// Returning true makes the hardware back button do nothing, so PopPage is the way out.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
        /// <summary>
        /// One build costs 100 Stone and 100 Wood. It adds one to the StoneBuilding building count
        /// and one to the StoneBuilding resource.
        /// </summary>
        private async void BuildLumberjackNow(object sender, EventArgs e)
        {
            database = new ToDoDatabase();

            Buildings testingBuilding = new Buildings();
            Resources TestingQuarry = new Resources();
            Resources TestingQuarry2 = new Resources();
            Resources WoodAmount = new Resources();
            Resources TestingQuarry3 = new Resources();

            // StoneBuilding is read both as a resource row and as a building row, and both go up
            // by one per build.
            TestingQuarry3 = database.GetResourceCount("StoneBuilding");
            TestingQuarry = database.GetResourceCount("Stone");
            TestingQuarry2 = database.GetResourceCount("Wood");
            testingBuilding = database.GetBuildingName("StoneBuilding");

            // Both stocks need at least 100 (more than 99). A shortfall in either one shows the
            // same info page and changes nothing.
            if (TestingQuarry2.Resource_Count > 99)
            {
                if (TestingQuarry.Resource_Count > 99)
                {
                    testingBuilding.Building_Count += 1;
                    TestingQuarry.Resource_Count -= 100;
                    TestingQuarry2.Resource_Count -= 100;
                    TestingQuarry3.Resource_Count += 1;

                    database.SaveResource(TestingQuarry3);
                    database.SaveBuilding(testingBuilding);
                    database.SaveResource(TestingQuarry);
                    database.SaveResource(TestingQuarry2);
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
