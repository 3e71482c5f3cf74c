using StrategyGame.GameEngine;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class IroneMineBuilding : ContentPage
    {
        /// <summary>
        /// Assigned anew on every build tap, so it only holds the instance used by the latest call.
        /// </summary>
        ToDoDatabase database;

        public IroneMineBuilding()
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




            // The same name, "IronMineBuilding", keys both the resource counter row here and the
            // building row below.
            BuildingCount = database.GetResourceCount("IronMineBuilding");
            StoneResourceCount = database.GetResourceCount("Stone");
            WoodResourceCount = database.GetResourceCount("Wood");
            Building = database.GetBuildingName("IronMineBuilding");

            // "> 99" means at least 100, so whole-number counts never go below zero. For example,
            // Wood 100 and Stone 99 save nothing and push the modal page.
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
