using StrategyGame.GameEngine;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class BackeryBuilding : ContentPage
    {
        /// <summary>
        /// Assigned anew on every build tap, so it only holds the instance used by the latest call.
        /// </summary>
        ToDoDatabase database;

        public BackeryBuilding()
        {
            InitializeComponent();

        }
        async void BuildLumberjackNow(object sender, EventArgs e)
        {
            database = new ToDoDatabase();

            Buildings Building = new Buildings();
            Resources StoneResourceCount = new Resources();
            Resources WoodResourceCount = new Resources();

            Resources BuildingCount = new Resources();




            StoneResourceCount = database.GetResourceCount("Stone");
            WoodResourceCount = database.GetResourceCount("Wood");
            Building = database.GetBuildingName("Backery");
            BuildingCount = database.GetResourceCount("BackeryBuilding");

            // "> 99" means at least 100, so whole-number counts never go below zero after the
            // subtraction. For example, Wood 150 and Stone 120 become 50 and 20, while Wood 99
            // goes straight to the modal page.
            if (WoodResourceCount.Resource_Count > 99)
            {
                if (StoneResourceCount.Resource_Count > 99)
                {
                    // The building row's Building_Count and the "BackeryBuilding" resource row's
                    // Resource_Count both rise by one for each build.
                    Building.Building_Count++;

                    StoneResourceCount.Resource_Count -= 100;
                    WoodResourceCount.Resource_Count -= 100;
                    BuildingCount.Resource_Count++;
                    database.SaveBuilding(Building);
                    database.SaveResource(StoneResourceCount);
                    database.SaveResource(WoodResourceCount);
                    database.SaveResource(BuildingCount);
                   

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
        /// <summary>
        /// The PopModalAsync task is not awaited, so the handler returns before the modal page has
        /// finished closing.
        /// </summary>
        void PopPage(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }
    }
}
