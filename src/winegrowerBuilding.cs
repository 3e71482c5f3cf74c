/*
 * Builds one wine grower. BuildLumberjackNow takes 100 Stone and 100 Wood, then raises the
 * Building_Count of the building row WineGrower and the count of the resource row WineBuilding,
 * and saves all four records. The building and the resource counter are looked up under different
 * names.
 */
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
        /// A fresh database object is made on each tap, and all four rows are read before any
        /// check.
        /// </summary>
        private async void BuildLumberjackNow(object sender, EventArgs e)
        {
            database = new ToDoDatabase();

            Buildings building = new Buildings();
            Resources newStone = new Resources();
            Resources newWood = new Resources();
            Resources newWinegrower = new Resources();

            newWinegrower = database.GetResourceCount("WineBuilding");
            newStone = database.GetResourceCount("Stone");
            newWood = database.GetResourceCount("Wood");
            building = database.GetBuildingName("WineGrower");

            // Wood is checked before Stone, and either one below 100 opens NotEnoughResourcesInfo
            // with nothing saved. With exactly 100 of each, both drop to 0.
            if (newWood.Resource_Count > 99)
            {
                if (newStone.Resource_Count > 99)
                {
                    building.Building_Count += 1;
                    newStone.Resource_Count -= 100;
                    newWood.Resource_Count -= 100;
                    newWinegrower.Resource_Count += 1;

                    database.SaveResource(newWinegrower);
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
            // Pops the top modal, which leaves this page.
            Navigation.PopModalAsync();

        }
    }
}
