using StrategyGame.GameEngine;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class BlacksmithBuilding : ContentPage
    {
         /// <summary>
         /// Assigned anew on every build tap, so it only holds the instance used by the latest
         /// call.
         /// </summary>
         ToDoDatabase database;

        public BlacksmithBuilding()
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




            // The counter for this building lives in the resource rows under "IronBuilding", which
            // is a different key from the "Blacksmith" building row read below.
            BuildingCount = database.GetResourceCount("IronBuilding");
            StoneResourceCount = database.GetResourceCount("Stone");
            WoodResourceCount = database.GetResourceCount("Wood");
            Building = database.GetBuildingName("Blacksmith");

            // Wood is checked before Stone. A shortage of either one leads to the same
            // NotEnoughResourcesInfo page. For example, Wood 100 and Stone 80 save nothing, while
            // Wood 100 and Stone 100 both end at 0.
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
