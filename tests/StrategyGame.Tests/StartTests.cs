using System.Linq;
using StrategyGame.GameEngine;
using Xamarin.Forms;
using Xunit;

namespace StrategyGame.Tests
{
    public class StartTests : GameTest
    {
        [Fact]
        public void NewGameSeedsTheDatabaseAndOpensTheGameTabs()
        {
            // NewGame picks difficulty index 0, which the assertions expect to be stored as
            // DifficultyLevel 1 with the Easy starting stock.
            NewGame();

            Assert.Equal(1, GlobalSettings.DifficultyLevel);
            Assert.Equal(5100, Count("Wood"));
            Assert.Equal(5000, Count("Stone"));
            Assert.Equal(500, Count("Coins"));
            // The starred entry marks the selected tab in the Show text, so Resources must be the
            // tab that opens first.
            Assert.True(Shows("*Resources* | Buildings | Castle | Barracks | Troops | Technology | Battles | Log"));
        }

        [Fact]
        public void CharacterChooserStepsThroughTheCharacters()
        {
            Phone.Tap("NewGameIcon");
            Until(() => Top is PreStart);
            Phone.Tap("DisplayCharacter");
            Until(() => Top is CharacterChooseOverview);

            // The GameTest constructor sets Character to 1, and after one Next the test still
            // expects 1 while the shown images have changed, so the stored index and the display
            // are checked separately.
            Phone.Tap("Next");
            Assert.Equal(1, GlobalSettings.Character);
            Assert.True(Shows("DisplayCharacter: (Male_02_R.png)"));
            Assert.True(Shows("DisplayAdvantage1: (Male_05_T.png)  A1Label: 400"));
            Phone.Tap("Next");
            Phone.Tap("Next");
            // After two more Next taps the index is 3, and only this character shows the A2 and A3
            // labels with 50 and 25.
            Assert.Equal(3, GlobalSettings.Character);
            Assert.True(Shows("A2Label: 50"));
            Assert.True(Shows("A3Label: 25"));
            Phone.Tap("Previous");
            Assert.Equal(2, GlobalSettings.Character);
            Assert.True(Shows("DisplayAdvantage1: (Salt_R.png)  A1Label: 400"));
            // Stepping back to 2 hides the A2 label again.
            Assert.False(Shows("A2Label: 50"));
            // Previous followed by Next must land on the same character, here 2.
            Phone.Tap("Previous");
            Phone.Tap("Next");
            Assert.Equal(2, GlobalSettings.Character);
            Phone.Tap("Previous");
            Phone.Tap("Previous");
            Phone.Tap("Previous");
            // Three Previous taps from Character 2 reach a character with one advantage at 100 and
            // no stone image.
            Assert.True(Shows("DisplayCharacter: (Male_15_R.png)"));
            Assert.True(Shows("DisplayAdvantage1: (Male_14_R.png)  A1Label: 100"));
            Assert.False(Shows("Stone_1_R.png"));

            // Back returns to PreStart, which must keep showing the portrait chosen last.
            Phone.Tap("Back");
            Until(() => Top is PreStart);
            Assert.True(Shows("DisplayCharacter: (Male_15_R.png)"));
        }

        [Fact]
        public void ChoosersStartGameSavesTheStartingStockAndBuildings()
        {
            NewGame();
            // Leaving the game tabs for StartPage gives the CharacterButton route, whose Start
            // game passes through MapLoading.
            Phone.Back();
            Until(() => Top is StartPage);
            Phone.Tap("CharacterButton");
            Until(() => Top is CharacterChooseOverview);

            Phone.Tap("Start game");
            Until(() => Top is MapLoading);
            Until(() => Top is GameTabbedPage);

            // These counts differ from the Easy seed (50 wood against 5100), so the chooser start
            // overwrites the stock NewGame saved.
            Assert.Equal(5000, Count("Stone"));
            Assert.Equal(50, Count("Wood"));
            Assert.Equal(5000, Count("Coins"));
            Assert.Equal(5000, Count("BreakResource"));
            string[] names = Phone.Loop.Invoke(() => new ToDoDatabase().GetItems<Buildings>().Select(b => b.Building_Name).ToArray());
            foreach (string name in new[] { "Quarry", "Lumberjack", "House", "WoodBuilding", "WineGrower", "Tailor", "StoneBuilding",
                "Pottery", "LeatherBuilding", "WineBuilding", "Linnen", "ClayBuilding", "Townhall", "Barrack", "Market" })
                Assert.Single(names, name);
            // Barrack starts at 1 while the others, such as WoodBuilding, start at 0.
            Assert.Equal(1, Building("Barrack").Building_Count);
            Assert.Equal(0, Building("WoodBuilding").Building_Count);
        }

        [Fact]
        public void LoadGameOpensTheSavedGame()
        {
            NewGame();
            // Citizen is written straight to the database and must appear on the Castle tab after
            // the load.
            Set("Citizen", 35);
            Phone.Back();
            Until(() => Top is StartPage);

            Phone.Tap("LoadGameIcon");
            Until(() => Top is GameTabbedPage);
            Phone.Tab("Castle");
            Until(() => Shows("CitizenLabel1: 35"));
        }
    }
}
