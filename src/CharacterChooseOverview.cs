/*
 * Starts a new game. StartGameButton builds the starting resources and buildings, creates the
 * Buildings and Resources tables, saves both lists and then pushes the game pages as modals. Other
 * pages read these rows back by the exact name strings used here, such as Stone, Wood, Coins,
 * StoneBuilding and WineGrower, so renaming one here breaks those lookups. BackToMenu pops the top
 * modal to go back.
 */
using StrategyGame.GameEngine;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace StrategyGame
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CharacterChooseOverview : ContentPage
    {
        private void StartGameButton(object sender, EventArgs e)
        {
            // Each resource takes its count first and its lookup name second. Wood starts at 50,
            // which is below the 100 that the build pages ask for.
            List<Resources> resourceList = new List<Resources>();
            resourceList.Add(new Resources(5000, "Stone"));
            resourceList.Add(new Resources(50, "Wood"));
            resourceList.Add(new Resources(5000, "BreakResource"));
            resourceList.Add(new Resources(5000, "Coins"));

            // Adding base buildings
            List<Buildings> buildingList = new List<Buildings>();
            // House and Barrack get 1 as the first constructor argument, and every other building
            // gets 0.
            buildingList.Add(new Buildings(0, "Quarry"));
            buildingList.Add(new Buildings(0, "Lumberjack"));
            buildingList.Add(new Buildings(1, "House"));
            buildingList.Add(new Buildings(0, "WoodBuilding"));
            buildingList.Add(new Buildings(0, "WineGrower"));
            buildingList.Add(new Buildings(0, "Tailor"));
            buildingList.Add(new Buildings(0, "StoneBuilding"));
            buildingList.Add(new Buildings(0, "Pottery"));
            buildingList.Add(new Buildings(0, "LeatherBuilding"));
            buildingList.Add(new Buildings(0, "WineBuilding"));
            buildingList.Add(new Buildings(0, "Linnen"));
            buildingList.Add(new Buildings(0, "ClayBuilding"));
            buildingList.Add(new Buildings(0, "Townhall"));
            buildingList.Add(new Buildings(1, "Barrack"));
            buildingList.Add(new Buildings(0, "Market"));

            // These indexes follow the order of the Add calls above, so 0 to 14 cover all fifteen
            // buildings and each gets the same Building_Time.
            buildingList[0].Building_Time = 10000000;
            buildingList[1].Building_Time = 10000000;
            buildingList[2].Building_Time = 10000000;
            buildingList[3].Building_Time = 10000000;
            buildingList[4].Building_Time = 10000000;
            buildingList[5].Building_Time = 10000000;
            buildingList[6].Building_Time = 10000000;
            buildingList[7].Building_Time = 10000000;
            buildingList[8].Building_Time = 10000000;
            buildingList[9].Building_Time = 10000000;
            buildingList[10].Building_Time = 10000000;
            buildingList[11].Building_Time = 10000000;
            buildingList[12].Building_Time = 10000000;
            buildingList[13].Building_Time = 10000000;
            buildingList[14].Building_Time = 10000000;

            ToDoDatabase database = new ToDoDatabase();

            // Both tables are created before the saves below write into them.
            database.CreateTable("Buildings");
            database.CreateTable("Resources");

            database.SaveResource(resourceList);
            database.SaveBuilding(buildingList);
            // Neither push is awaited. MapLoading is pushed second, so it sits above
            // GameTabbedPage on the modal stack.
            Navigation.PushModalAsync(new GameTabbedPage());
            Navigation.PushModalAsync(new MapLoading());
        }
        private void BackToMenu(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }
    }
}
