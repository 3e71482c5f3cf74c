using System;
using Xamarin.Forms;
using StrategyGame.GameEngine;
namespace StrategyGame
{
	public partial class CitizenBuilding : ContentPage
	{
        ToDoDatabase database;
        public CitizenBuilding ()
		{
			InitializeComponent ();

            
        }
        private async void BuildLumberjackNow(object sender, EventArgs e)
        {
            database = new ToDoDatabase();

            Buildings building = new Buildings();
            Resources newStone = new Resources();
            Resources newWood = new Resources();
            Resources newCitizen = new Resources();
            Resources newIssettlerBuilt = new Resources();

            newIssettlerBuilt = database.GetResourceCount("SettlerBuilding");
            newStone = database.GetResourceCount("Stone");
            newWood = database.GetResourceCount("Wood");
            newCitizen = database.GetResourceCount("Citizen");
            building = database.GetBuildingName("CitizenBuilding");

            // Example: 150 wood and 120 stone pass both checks and leave 50 wood, 20 stone and
            // five more citizens, while 99 wood fails here before stone is checked.
            if (newWood.Resource_Count > 99)
            {
                if (newStone.Resource_Count > 99)
                {
                    building.Building_Count = building.Building_Count + 1;
                    newStone.Resource_Count = newStone.Resource_Count - 100;
                    newWood.Resource_Count = newWood.Resource_Count - 100;
                    newCitizen.Resource_Count = newCitizen.Resource_Count + 5;
                    newIssettlerBuilt.Resource_Count = newIssettlerBuilt.Resource_Count + 1;

                    database.SaveResource(newIssettlerBuilt);
                    database.SaveResource(newCitizen);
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

        /// <summary>
        /// Closes this modal page and returns to the page that pushed it, such as Catalog.
        /// </summary>
        private void PopPage(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }
    }
}
