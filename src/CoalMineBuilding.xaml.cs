using StrategyGame.GameEngine;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class CoalMineBuilding : ContentPage
    {
        /// <summary>
        /// Assigned anew on every build tap, so it only holds the instance used by the latest call.
        /// </summary>
        ToDoDatabase database;

        public CoalMineBuilding()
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




            // The same name, "CoalMineBuilding", keys both the resource counter row here and the
            // building row below.
            BuildingCount = database.GetResourceCount("CoalMineBuilding");
            StoneResourceCount = database.GetResourceCount("Stone");
            WoodResourceCount = database.GetResourceCount("Wood");
            Building = database.GetBuildingName("CoalMineBuilding");

            // "> 99" means at least 100, so whole-number counts never go below zero after the
            // subtraction. For example, Wood 230 and Stone 100 become 130 and 0.
            if (WoodResourceCount.Resource_Count > 99)
            {
                if (StoneResourceCount.Resource_Count > 99)
                {
                    Building.Building_Count++;
                
                    StoneResourceCount.Resource_Count -= 100;
                   WoodResourceCount.Resource_Count -= 100;
                    BuildingCount.Resource_Count++;
                    database.SaveResource(BuildingCount);

                    database.SaveBuilding(Building);
                    database.SaveResource(StoneResourceCount);
                    database.SaveResource(WoodResourceCount);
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
