/*
 * Buys one wood building for 100 wood and 100 stone. The click handler loads the stone and wood
 * counts, the "WoodBuilding" resource and the "WoodBuilding" building record. When wood and stone
 * both exceed 99, it deducts 100 of each, adds one to the resource and to the building count, and
 * saves the four records; otherwise it shows NotEnoughResourcesInfo and saves nothing.
 */
using System;
using Xamarin.Forms;
using StrategyGame.GameEngine;

namespace StrategyGame
{
	public partial class LumberjackBuilding : ContentPage
	{
        ToDoDatabase database;

        public LumberjackBuilding ()
		{
			InitializeComponent ();

            
        }

        private async void BuildLumberjackNow(object sender, EventArgs e)
        {
            database = new ToDoDatabase();

           Buildings building = new Buildings();
            Resources newStone = new Resources();
            Resources newWood = new Resources();
            Resources newUseableWood = new Resources();

            // The same key names both a resource row and a building row, and each purchase raises
            // both by one.
            newUseableWood = database.GetResourceCount("WoodBuilding");
            newStone = database.GetResourceCount("Stone");
            newWood = database.GetResourceCount("Wood");
            building = database.GetBuildingName("WoodBuilding");

            // With 300 wood and 50 stone, this outer test passes and the inner one opens the info
            // page.
            if (newWood.Resource_Count > 99)
            {
                if (newStone.Resource_Count > 99)
                {
                    building.Building_Count = building.Building_Count + 1;
                    newStone.Resource_Count = newStone.Resource_Count - 100;
                    newWood.Resource_Count = newWood.Resource_Count - 100;
                    newUseableWood.Resource_Count = newUseableWood.Resource_Count + 1;
                    database.SaveResource(newUseableWood);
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
