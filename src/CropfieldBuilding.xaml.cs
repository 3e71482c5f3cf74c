using StrategyGame.GameEngine;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class CropfieldBuilding : ContentPage
    {
        ToDoDatabase database;
        public CropfieldBuilding()
        {
            InitializeComponent();
        }
 

        private async void BuildLumberjackNow(object sender, EventArgs e)
        {
            database = new ToDoDatabase();
            Buildings ItemBuilding = new Buildings();
            Resources ItemResWood = new Resources();
            Resources ItemResStone = new Resources();
            Resources ItemResWheat = new Resources();


            ItemResWheat = database.GetResourceCount("WheatBuilding");
            ItemResStone = database.GetResourceCount("Stone");
            ItemResWood = database.GetResourceCount("Wood");
            ItemBuilding = database.GetBuildingName("Cropfield");
            // Both checks use >=, so exactly 100 of each is enough and leaves 0. Example: 150 wood
            // and 100 stone become 50 wood and 0 stone.
            if (ItemResWood.Resource_Count >= 100)
            {
                if (ItemResStone.Resource_Count >= 100)
                {
                    ItemBuilding.Building_Count = ItemBuilding.Building_Count + 1;
                    ItemResStone.Resource_Count = ItemResStone.Resource_Count - 100;
                    ItemResWood.Resource_Count = ItemResWood.Resource_Count - 100;
                    ItemResWheat.Resource_Count += 1;


                    database.SaveResource(ItemResWheat);
                    database.SaveBuilding(ItemBuilding);
                    database.SaveResource(ItemResStone);
                    database.SaveResource(ItemResWood);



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
