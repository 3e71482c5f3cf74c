using StrategyGame.GameEngine;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class HunterBuilding : ContentPage
    {
         /// <summary>
         /// Assigned anew on every build tap, so it only holds the instance used by the latest
         /// call.
         /// </summary>
         ToDoDatabase database;

        public HunterBuilding()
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
            Building = database.GetBuildingName("HunterBuilding");
            // The counter for this building lives in the resource rows under "MeatBuilding", which
            // is a different key from the "HunterBuilding" building row.
            BuildingCount = database.GetResourceCount("MeatBuilding");

            // "> 99" means at least 100, so whole-number counts never go below zero after the
            // subtraction. Wood is checked before Stone, and a shortage of either leads to the
            // same modal page.
            if (WoodResourceCount.Resource_Count > 99)
            {
                if (StoneResourceCount.Resource_Count > 99)
                {
                    Building.Building_Count++;
                
                    StoneResourceCount.Resource_Count -= 100;
                    WoodResourceCount.Resource_Count -= 100;
                    BuildingCount.Resource_Count++;
                    database.SaveBuilding(Building);
                    database.SaveResource(StoneResourceCount);
                    database.SaveResource(WoodResourceCount);
                    database.SaveResource(BuildingCount);
                    // The display is only updated after a successful build and comes from the
                    // incremented counter. For example, a stored count of 2 shows "x3"; a failed
                    // build leaves the text unchanged.
                    DisplayBuildNumber.Text = "x" + BuildingCount.Resource_Count;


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
