using StrategyGame.GameEngine;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace StrategyGame
{
    public partial class winegrowerBuilding : ContentPage
    {
        private ToDoDatabase database;

        public winegrowerBuilding()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One build costs 100 Stone and 100 Wood. It adds one to the WineGrower building and one
        /// to the WineBuilding resource.
        /// </summary>
        private async void BuildLumberjackNow(object sender, EventArgs e)
        {
            database = new ToDoDatabase();

            Buildings testingBuilding = new Buildings();
            Resources TestingQuarry = new Resources();
            Resources TestingQuarry2 = new Resources();
            Resources WoodAmount = new Resources();
            Resources TestingQuarry3 = new Resources();

            // The resource row is named WineBuilding, while the building row below is WineGrower.
            TestingQuarry3 = database.GetResourceCount("WineBuilding");
            TestingQuarry = database.GetResourceCount("Stone");
            TestingQuarry2 = database.GetResourceCount("Wood");
            testingBuilding = database.GetBuildingName("WineGrower");

            // Wood and Stone each need at least 100. Either shortfall shows the same info page and
            // saves nothing.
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
