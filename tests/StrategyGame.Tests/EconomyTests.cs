/*
 * Tests the economy end to end through the hosted phone: resource labels and their colors,
 * building with its costs, one production tick, converter buildings, the salt market and research.
 * Tests that need one exact tick set GlobalSettings.Pause while they build, then clear it and wait
 * up to 12 seconds for the first change, so each asserted total is a single tick's yield. Pages
 * are driven by tab titles, tap names and picker indexes, and the results are read back as stored
 * counts.
 */
using StrategyGame.GameEngine;
using Xamarin.Forms;
using Xunit;

namespace StrategyGame.Tests
{
    public class EconomyTests : GameTest
    {
        /// <summary>
        /// The cast assumes a TabbedPage is on top; with a modal page on top it throws.
        /// </summary>
        Label Overview(string name) => Phone.Loop.Invoke(() => ((TabbedPage)Top).CurrentPage.FindByName<Label>(name));

        [Fact]
        public void ResourceOverviewShowsCountsThousandsAndNetRates()
        {
            NewGame();
            Set("WoodBuilding", 2);
            Set("Stone", 999);
            Set("Wheat", 100000);
            Set("Salt", -5000);
            Set("WoodPM", 40);
            Set("CoalPM", 20);
            Set("CoalCM", 30);
            Set("WheatPM", 10);
            Set("WheatCM", 30);

            // The wait is on a label for a count set above, so the overview has redrawn with all
            // these counts before the asserts run.
            Until(() => Shows("DisplayWoodBuilding: 2"), 11);
            // Thousands are shortened: 5000 wood shows as 5k and 100000 as 100k, while 999 stays
            // as is and -5000 is not shortened.
            Assert.True(Shows("DisplayWood: 5k"));
            Assert.True(Shows("DisplayStone: 999"));
            Assert.True(Shows("DisplayWheat: 100k"));
            Assert.Equal(14, Overview("DisplayWheat").FontSize);
            Assert.True(Shows("DisplaySalt: -5000"));
            Assert.True(Shows("DisplayWoodPM: 40/min"));
            Assert.Equal(Color.Green, Overview("DisplayWoodPM").TextColor);
            // The shown rate is produced minus consumed: coal 20 - 30 = -10 and wheat 10 - 30 =
            // -20 are red, wood 40 is green, and stone, with no rates, keeps the default color.
            Assert.True(Shows("DisplayCoalPM: -10/min"));
            Assert.Equal(Color.Red, Overview("DisplayCoalPM").TextColor);
            Assert.Equal(Color.Red, Overview("DisplayWheatPM").TextColor);
            Assert.Equal(Color.Default, Overview("DisplayStonePM").TextColor);
        }

        [Fact]
        public void BuildingCostsWoodAndStoneOrShowsNotEnough()
        {
            NewGame();
            Phone.Tab("Buildings");
            Phone.Tap("Hunter");
            Until(() => Top is HunterBuilding);

            Phone.Tap("Build");
            // One Hunter build takes 100 Stone, leaving 4900, and also raises the MeatBuilding
            // count to 1.
            Assert.True(Shows("DisplayBuildNumber: x1"));
            Assert.Equal(5000, Count("Wood"));
            Assert.Equal(4900, Count("Stone"));
            Assert.Equal(1, Building("HunterBuilding").Building_Count);
            Assert.Equal(1, Count("MeatBuilding"));

            // With only 99 Wood the build is refused: stone and the building count stay as they
            // were, and the info page gives way to HunterBuilding within 6 seconds.
            Set("Wood", 99);
            Phone.Tap("Build");
            Until(() => Top is NotEnoughResourcesInfo);
            Assert.Equal(4900, Count("Stone"));
            Assert.Equal(1, Building("HunterBuilding").Building_Count);
            Until(() => Top is HunterBuilding, 6);
        }

        [Fact]
        public void ProductionTickAddsEachBuildingsYield()
        {
            NewGame();
            GlobalSettings.Pause = true;
            Build("StoneBuilding", 2);
            Build("WoodBuilding", 1);
            Build("HunterBuilding", 1);
            Build("WineGrower", 1);
            Build("IronMineBuilding", 1);
            Build("CoalMineBuilding", 1);
            Build("Backery", 1);
            GlobalSettings.Pause = false;

            Until(() => Count("Stone") != 5000, 12);
            // Two quarries add 40, so each adds 20 per tick; the bakery has no wheat and makes no
            // bread.
            Assert.Equal(5040, Count("Stone"));
            Assert.Equal(40, Count("StonePM"));
            Assert.Equal(5120, Count("Wood"));
            Assert.Equal(20, Count("WoodPM"));
            Assert.Equal(20, Count("Meat"));
            Assert.Equal(20, Count("Wine"));
            Assert.Equal(20, Count("IronIngot"));
            Assert.Equal(20, Count("Coal"));
            Assert.Equal(0, Count("Bread"));
            Assert.Equal(0, Count("BreadPM"));
        }

        [Fact]
        public void ConvertersProduceOnlyWithAllTheirInputs()
        {
            NewGame();
            GlobalSettings.Pause = true;
            Build("Backery", 2);
            Set("Wheat", 40);
            Build("CitizenBuilding", 2);
            Set("Bread", 39);
            Build("Blacksmith", 2);
            Set("IronIngot", 40);
            Set("Coal", 19);
            GlobalSettings.Pause = false;

            // Two bakeries turn all 40 wheat into 40 bread (39 to 79). Two blacksmiths with 19
            // coal take no ingots or coal and make no Iron.
            Until(() => Count("Wheat") == 0, 12);
            Assert.Equal(79, Count("Bread"));
            Assert.Equal(40, Count("WheatCM"));
            Assert.Equal(40, Count("BreadPM"));
            Assert.Equal(500, Count("Coins"));
            Assert.Equal(0, Count("Iron"));
            Assert.Equal(40, Count("IronIngot"));
            Assert.Equal(19, Count("Coal"));
        }

        [Fact]
        public void MarketSellsForSaltAndBuysWithIt()
        {
            NewGame();
            Phone.Tap("Market");
            Until(() => Top is ChooseMarket);
            Phone.Tap("Sell");
            Until(() => Top is Market);
            Phone.Tap("SellButton");
            Phone.Pick("ChooseAmount", 3);
            Phone.Pick("ResourcePicker", 1);
            Phone.Pick("ResourcePicker", 0);
            // Picking resource 1 and then back to 0 shows 5 salt, and re-picking amount 3 then
            // shows the 250 it pays.
            Assert.True(Shows("SaltLabel: 5"));
            Phone.Pick("ChooseAmount", 3);
            Assert.True(Shows("SaltLabel: 250"));
            Phone.Tap("SellButton");
            Assert.Equal(5050, Count("Wood"));
            Assert.Equal(250, Count("Salt"));
            Phone.Pick("ResourcePicker", 1);
            Phone.Pick("ChooseAmount", 1);
            Assert.True(Shows("SaltLabel: 50"));
            Phone.Tap("SellButton");
            // Selling at amount 1 takes 5 Stone for 50 salt, so Salt goes from 250 to 300.
            Assert.Equal(4995, Count("Stone"));
            Assert.Equal(300, Count("Salt"));

            Phone.Tap("Back");
            Until(() => Top is ChooseMarket);
            Phone.Tap("Buy");
            Until(() => Top is BuyMarket);
            Phone.Pick("ResourcePicker", 1);
            Phone.Pick("ChooseAmount", 2);
            Assert.True(Shows("SaltLabel: 100"));
            Phone.Tap("SellButton");
            // Buying at amount 2 costs 100 salt and brings in 10 Stone: 4995 becomes 5005 and 300
            // becomes 200.
            Assert.Equal(5005, Count("Stone"));
            Assert.Equal(200, Count("Salt"));

            // Amount 4 costs more than the 200 salt left, so the purchase is refused and both
            // counts stay unchanged.
            Phone.Pick("ChooseAmount", 4);
            Phone.Tap("SellButton");
            Until(() => Top is NotEnoughResourcesInfo);
            Assert.Equal(5005, Count("Stone"));
            Assert.Equal(200, Count("Salt"));
        }

        [Fact]
        public void ResearchNeedsWoodAndRaisesTheLumberjacksYield()
        {
            NewGame();
            GlobalSettings.Pause = true;
            Build("WoodBuilding", 2);
            Set("Wood", 50);
            Phone.Tab("Technology");

            Phone.Tap("Woodcutter");
            // 50 Wood is refused but 51 succeeds and leaves 1, so research takes 50 yet needs more
            // than that to start.
            Until(() => Printed.Contains("!! Not enough resources"));
            Assert.Equal(0, Building("WoodBuilding").Technology_Count);

            Set("Wood", 51);
            Phone.Tap("Woodcutter");
            Until(() => Printed.Contains("!! Task: 1 [ok]"));
            Assert.Equal(1, Building("WoodBuilding").Technology_Count);
            Assert.Equal(2, Building("WoodBuilding").Building_Count);
            Assert.Equal(1, Count("Wood"));

            GlobalSettings.Pause = false;
            Until(() => Count("Wood") != 1, 12);
            // After the research, two lumberjacks add 50 Wood in one tick, from 1 to 51.
            Assert.Equal(51, Count("Wood"));
        }
    }
}
