/*
 * Shows the player's building counts, resource stock and net per-minute rates, read from the local
 * game database and rewritten every five seconds. The constructor builds the XAML labels and a
 * database handle, then registers a repeating timer whose callback calls RefreshList. RefreshList
 * makes one lookup per named counter through GetResourceCount and writes each Resource_Count value
 * into a label. Building counts are shown as plain numbers, stock counts are shortened to
 * thousands, and rates are shown as production minus consumption with a sign colour. Each lookup
 * uses a fixed string key, so these keys must match the names stored in the database.
 */
using System;
using System.Collections.ObjectModel;
using StrategyGame.GameEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    
    public partial class AccountOverview : ContentPage
	{
        /// <summary>
        /// Created once in the constructor and shared by every refresh tick of this page.
        /// </summary>
        ToDoDatabase database;
        public ObservableCollection<Resources> Items
        {
            get;
            set;
        }
        /// <summary>
        /// These instances are replaced on the first tick: RefreshList assigns each of these fields
        /// the object returned by the database, and reads only Resource_Count from them, within the
        /// same call.
        /// </summary>
        Resources WheatPMX = new Resources();
        Resources WheatCMX = new Resources();
        Resources BreadPMX = new Resources();
        Resources BreadCMX = new Resources();
        Resources StonePMX = new Resources();
        Resources StoneCMX = new Resources();
        Resources WoodPMX = new Resources();
        Resources WoodCMX = new Resources();
        Resources IronPMX = new Resources();
        Resources IronCMX = new Resources();
        Resources SpicesPMX = new Resources();
        Resources SpicesCMX = new Resources();
        Resources CoalPMX = new Resources();
        Resources CoalCMX = new Resources();
        Resources IronIngotPMX = new Resources();
        Resources IronIngotCMX = new Resources();
        Resources MeatPMX = new Resources();
        Resources MeatCMX = new Resources();
        Resources SaltPMX = new Resources();
        Resources SaltCMX = new Resources();
        Resources WinePMX = new Resources();
        Resources WineCMX = new Resources();
        Resources CoinPMX = new Resources();
        Resources CoinCMX = new Resources();

        /// <summary>
        /// The labels keep their XAML values until the first tick, which comes five seconds after
        /// the page appears, not immediately.
        /// </summary>
        public AccountOverview ()
		{
			// Must run before any label is touched, because it creates the named controls from the
			// XAML that RefreshList writes to.
			InitializeComponent ();
            // One database handle serves the page's whole lifetime; the timer callback reuses it
            // rather than opening a new one for each tick.
            database = new ToDoDatabase();
            // Returning true reschedules the callback every five seconds while the page is shown.
            // It stops while the page is left or a modal page covers it, and starts again when the
            // page appears.
            this.StartTimerWhileShown(TimeSpan.FromSeconds(5), () =>
            {
                // Every label is rewritten from fresh database reads on each tick; no value is
                // carried over from the previous tick.
                RefreshList();
                return true;
            });
            
        }
        /// <summary>
        /// Reads every counter anew and overwrites the labels. It works in three groups: building
        /// counts, stock counts with thousands shortening, and pairs of rate entries turned into
        /// signed per-minute figures.
        /// </summary>
        private void RefreshList()
        {
            // Building counts are written as the raw integer with no shortening, so a count of
            // 1500 shows as 1500.
            DisplayWoodBuilding.Text = (database.GetResourceCount("WoodBuilding").Resource_Count).ToString();
            DisplayStoneBuilding.Text = (database.GetResourceCount("StoneBuilding").Resource_Count).ToString();
            DisplayWheatBuilding.Text = (database.GetResourceCount("WheatBuilding").Resource_Count).ToString();
            DisplayMeatBuilding.Text = (database.GetResourceCount("MeatBuilding").Resource_Count).ToString();
            DisplayIronBuilding.Text = (database.GetResourceCount("IronBuilding").Resource_Count).ToString();
            DisplayWineBuilding.Text = (database.GetResourceCount("WineBuilding").Resource_Count).ToString();
            // The key is the string BackeryBuilding as it stands; it must match the stored name
            // exactly for this lookup.
            DisplayBackeryBuilding.Text = (database.GetResourceCount("BackeryBuilding").Resource_Count).ToString();
            DisplaySaltBuilding.Text = (database.GetResourceCount("SaltBuilding").Resource_Count).ToString();
            DisplayCoalMineBuilding.Text = (database.GetResourceCount("CoalMineBuilding").Resource_Count).ToString();
            DisplayIronMineBuilding.Text = (database.GetResourceCount("IronMineBuilding").Resource_Count).ToString();
            DisplaySpiceBuilding.Text = (database.GetResourceCount("SpiceBuilding").Resource_Count).ToString();
            // Every stock block below repeats this pattern with its own key and label, so changing
            // the threshold or the suffix means editing each copy.
            int Wood = database.GetResourceCount("Wood").Resource_Count;
            
            // Values up to 999 are shown unchanged, and values of 1000 and above switch to whole
            // thousands. Negative counts never pass this test and are shown as they are.
            if(Wood > 999)
            {
                // Integer division truncates toward zero, so 1999 becomes 1 and shows as 1k, not
                // 2k.
                Wood = Wood / 1000;
                DisplayWood.Text = Wood.ToString() + "k";

                // This tests the already divided value, so it applies from a stock of 100000
                // (shown as 100k) upward, where the text gets longer.
                if (Wood > 99)
                {
                    // This method sets the size to 14 and never changes it back, so the label
                    // keeps size 14 on later ticks even if the stock falls.
                    DisplayWood.FontSize = 14;
                }
            }
            else
            {
                // This branch changes only the text and leaves the label's current font size as it
                // is.
                DisplayWood.Text = Wood.ToString();
            }
            
            int Stone = database.GetResourceCount("Stone").Resource_Count;

            if (Stone > 999)
            {
                // For example, a stone count of 25000 becomes 25 and shows as 25k.
                Stone = Stone / 1000;
                DisplayStone.Text = Stone.ToString() + "k";

                if (Stone > 99)
                {
                    DisplayStone.FontSize = 14;
                }
            }
            else
            {
                DisplayStone.Text = Stone.ToString();
            }

            int Wheat = database.GetResourceCount("Wheat").Resource_Count;

            if (Wheat > 999)
            {
                Wheat = Wheat / 1000;
                DisplayWheat.Text = Wheat.ToString() + "k";

                if (Wheat > 99)
                {
                    DisplayWheat.FontSize = 14;
                }
            }
            else
            {
                DisplayWheat.Text = Wheat.ToString();
            }

            int Salt = database.GetResourceCount("Salt").Resource_Count;

            if (Salt > 999)
            {
                Salt = Salt / 1000;
                DisplaySalt.Text = Salt.ToString() + "k";

                if (Salt > 99)
                {
                    DisplaySalt.FontSize = 14;
                }
            }
            else
            {
                DisplaySalt.Text = Salt.ToString();
            }

            int Iron = database.GetResourceCount("Iron").Resource_Count;

            if (Iron > 999)
            {
                Iron = Iron / 1000;
                DisplayIron.Text = Iron.ToString() + "k";

                if (Iron > 99)
                {
                    DisplayIron.FontSize = 14;
                }
            }
            else
            {
                DisplayIron.Text = Iron.ToString();
            }
            
            int Bread = database.GetResourceCount("Bread").Resource_Count;

            if (Bread > 999)
            {
                Bread = Bread / 1000;
                DisplayBread.Text = Bread.ToString() + "k";

                if (Bread > 99)
                {
                    DisplayBread.FontSize = 14;
                }
            }
            else
            {
                DisplayBread.Text = Bread.ToString();
            }

            int Coal = database.GetResourceCount("Coal").Resource_Count;

            if (Coal > 999)
            {
                Coal = Coal / 1000;
                DisplayCoal.Text = Coal.ToString() + "k";

                if (Coal > 99)
                {
                    DisplayCoal.FontSize = 14;
                }
            }
            else
            {
                DisplayCoal.Text = Coal.ToString();
            }

            // The key is IronIngot while the label is DisplayIngot; the database lookup depends
            // only on the key string.
            int Ingot = database.GetResourceCount("IronIngot").Resource_Count;

            if (Ingot > 999)
            {
                Ingot = Ingot / 1000;
                DisplayIngot.Text = Ingot.ToString() + "k";

                if (Ingot > 99)
                {
                    DisplayIngot.FontSize = 14;
                }
            }
            else
            {
                DisplayIngot.Text = Ingot.ToString();
            }

            int Wine = database.GetResourceCount("Wine").Resource_Count;

            if (Wine > 999)
            {
                Wine = Wine / 1000;
                DisplayWine.Text = Wine.ToString() + "k";

                if (Wine > 99)
                {
                    DisplayWine.FontSize = 14;
                }
            }
            else
            {
                DisplayWine.Text = Wine.ToString();
            }

            int Meat = database.GetResourceCount("Meat").Resource_Count;

            if (Meat > 999)
            {
                Meat = Meat / 1000;
                DisplayMeat.Text = Meat.ToString() + "k";

                if (Meat > 99)
                {
                    DisplayMeat.FontSize = 14;
                }
            }
            else
            {
                DisplayMeat.Text = Meat.ToString();
            }

            int Spices = database.GetResourceCount("Spices").Resource_Count;

            if (Spices > 999)
            {
                Spices = Spices / 1000;
                DisplaySpices.Text = Spices.ToString() + "k";

                if (Spices > 99)
                {
                    DisplaySpices.FontSize = 14;
                }
            }
            else
            {
                DisplaySpices.Text = Spices.ToString();
            }

            // Each rate is built from two database entries, one under the PM key and one under the
            // CM key, and the value shown is their difference.
            WheatPMX = database.GetResourceCount("WheatPM");
            WheatCMX = database.GetResourceCount("WheatCM"); 
            // Only Resource_Count is taken from the returned objects; the rest of each object is
            // ignored.
            int WheatPM = WheatPMX.Resource_Count;
            int WheatCM = WheatCMX.Resource_Count;
            // For example, WheatPM 12 and WheatCM 20 give -8, which colours the label red and
            // later shows as -8/min; 20 and 12 give 8/min in green.
            int WheatFR = WheatPM - WheatCM;
            // The three tests exclude each other and together cover every int, so exactly one
            // colour is set on each tick, and an earlier red or green is replaced once the rate
            // reaches zero.
            if (WheatFR < 0)
            {
                DisplayWheatPM.TextColor = Color.Red;
            }
            if (WheatFR > 0)
            {
                DisplayWheatPM.TextColor = Color.Green;
            }
            if (WheatFR == 0)
            {
                // Color.Default returns the label to its normal text colour instead of keeping the
                // last signed one.
                DisplayWheatPM.TextColor = Color.Default;
            }

            BreadPMX = database.GetResourceCount("BreadPM");
            BreadCMX = database.GetResourceCount("BreadCM");
            int BreadPM = BreadPMX.Resource_Count;
            int BreadCM = BreadCMX.Resource_Count;
            int BreadFR = BreadPM - BreadCM;
            if (BreadFR < 0)
            {
                DisplayBreadPM.TextColor = Color.Red;
            }
            if (BreadFR > 0)
            {
                DisplayBreadPM.TextColor = Color.Green;
            }
            if (BreadFR == 0)
            {
                DisplayBreadPM.TextColor = Color.Default;
            }

            StonePMX = database.GetResourceCount("StonePM");
            StoneCMX = database.GetResourceCount("StoneCM");    
            
            int StonePM = StonePMX.Resource_Count;
            int StoneCM = StoneCMX.Resource_Count;
            int StoneFR = StonePM - StoneCM;
            if (StoneFR < 0)
            {
                DisplayStonePM.TextColor = Color.Red;
            }
            if (StoneFR > 0)
            {
                DisplayStonePM.TextColor = Color.Green;
            }
            if (StoneFR == 0)
            {
                DisplayStonePM.TextColor = Color.Default;
            }

            WoodPMX = database.GetResourceCount("WoodPM");
            WoodCMX = database.GetResourceCount("WoodCM");

            int WoodPM = WoodPMX.Resource_Count;
            int WoodCM = WoodCMX.Resource_Count;
            int WoodFR = WoodPM - WoodCM;
            if (WoodFR < 0)
            {
                DisplayWoodPM.TextColor = Color.Red;
            }
            if (WoodFR > 0)
            {
                DisplayWoodPM.TextColor = Color.Green;
            }
            if (WoodFR == 0)
            {
                DisplayWoodPM.TextColor = Color.Default;
            }

            IronPMX = database.GetResourceCount("IronPM");
            IronCMX = database.GetResourceCount("IronCM");

            int IronPM = IronPMX.Resource_Count;
            int IronCM = IronCMX.Resource_Count;
            int IronFR = IronPM - IronCM;
            if (IronFR < 0)
            {
                DisplayIronPM.TextColor = Color.Red;
            }
            if (IronFR > 0)
            {
                DisplayIronPM.TextColor = Color.Green;
            }
            if (IronFR == 0)
            {
                DisplayIronPM.TextColor = Color.Default;
            }


            SpicesPMX = database.GetResourceCount("SpicesPM");
            SpicesCMX = database.GetResourceCount("SpicesCM");
            int SpicesPM = SpicesPMX.Resource_Count;
            int SpicesCM = SpicesCMX.Resource_Count;
            // The local is spelled SpiceeFR, and it is the value written to DisplaySpicesPM
            // further down.
            int SpiceeFR = SpicesPM - SpicesCM;
            if (SpiceeFR < 0)
            {
                DisplaySpicesPM.TextColor = Color.Red;
            }
            if (SpiceeFR > 0)
            {
                DisplaySpicesPM.TextColor = Color.Green;
            }
            if (SpiceeFR == 0)
            {
                DisplaySpicesPM.TextColor = Color.Default;
            }

            CoalPMX = database.GetResourceCount("CoalPM");
            CoalCMX = database.GetResourceCount("CoalCM");
            int CoalPM = CoalPMX.Resource_Count;
            int CoalCM = CoalCMX.Resource_Count;
            int CoalFR = CoalPM - CoalCM;
            if (CoalFR < 0)
            {
                DisplayCoalPM.TextColor = Color.Red;
            }
            if (CoalFR > 0)
            {
                DisplayCoalPM.TextColor = Color.Green;
            }
            if (CoalFR == 0)
            {
                DisplayCoalPM.TextColor = Color.Default;
            }

            // Uses the IronIngotPM and IronIngotCM keys with the DisplayIronIngotPM label, while
            // the stock section writes IronIngot to DisplayIngot.
            IronIngotPMX = database.GetResourceCount("IronIngotPM");
            IronIngotCMX = database.GetResourceCount("IronIngotCM");
            int IronIngotPM = IronIngotPMX.Resource_Count;
            int IronIngotCM = IronIngotCMX.Resource_Count;
            int IronIngotFR = IronIngotPM - IronIngotCM;
            if (IronIngotFR < 0)
            {
                DisplayIronIngotPM.TextColor = Color.Red;
            }
            if (IronIngotFR > 0)
            {
                DisplayIronIngotPM.TextColor = Color.Green;
            }
            if (IronIngotFR == 0)
            {
                DisplayIronIngotPM.TextColor = Color.Default;
            }

            WinePMX = database.GetResourceCount("WinePM");
            WineCMX = database.GetResourceCount("WineCM");
            int WinePM = WinePMX.Resource_Count;
            int WineCM = WineCMX.Resource_Count;
            int WineFR = WinePM - WineCM;
            if (WineFR < 0)
            {
                DisplayWinePM.TextColor = Color.Red;
            }
            if (WineFR > 0)
            {
                DisplayWinePM.TextColor = Color.Green;
            }
            if (WineFR == 0)
            {
                DisplayWinePM.TextColor = Color.Default;
            }

            SaltPMX = database.GetResourceCount("SaltPM");
            SaltCMX = database.GetResourceCount("SaltCM");
            int SaltPM = SaltPMX.Resource_Count;
            int SaltCM = SaltCMX.Resource_Count;
            int SaltFR = SaltPM - SaltCM;
            if (SaltFR < 0)
            {
                DisplaySaltPM.TextColor = Color.Red;
            }
            if (SaltFR > 0)
            {
                DisplaySaltPM.TextColor = Color.Green;
            }
            if (SaltFR == 0)
            {
                DisplaySaltPM.TextColor = Color.Default;
            }

            MeatPMX = database.GetResourceCount("MeatPM");
            MeatCMX = database.GetResourceCount("MeatCM");
            int MeatPM = MeatPMX.Resource_Count;
            int MeatCM = MeatCMX.Resource_Count;
            int MeatFR = MeatPM - MeatCM;
            if (MeatFR < 0)
            {
                DisplayMeatPM.TextColor = Color.Red;
            }
            if (MeatFR > 0)
            {
                DisplayMeatPM.TextColor = Color.Green;
            }
            if (MeatFR == 0)
            {
                DisplayMeatPM.TextColor = Color.Default;
            }

            // Rate texts are written after all the colours are set. The number carries no plus
            // sign, so a positive rate shows as 8/min and only its colour marks it as a gain.
            // Rates are never shortened to thousands.
            DisplayWheatPM.Text = WheatFR.ToString() + "/min";
            DisplayBreadPM.Text = BreadFR.ToString() + "/min";
            DisplayStonePM.Text = StoneFR.ToString() + "/min";
            DisplayWoodPM.Text = WoodFR.ToString() + "/min";
            DisplaySpicesPM.Text = SpiceeFR.ToString() + "/min";
            DisplayCoalPM.Text = CoalFR.ToString() + "/min";
            DisplayIronIngotPM.Text = IronIngotFR.ToString() + "/min";
            DisplayIronPM.Text = IronFR.ToString() + "/min";
            DisplayMeatPM.Text = MeatFR.ToString() + "/min";
            DisplaySaltPM.Text = SaltFR.ToString() + "/min";
            // All eleven rate labels get new text on every tick, even when their colour did not
            // change.
            DisplayWinePM.Text = WineFR.ToString() + "/min";

        }
        /// <summary>
        /// Wired from the XAML; the body opens the market chooser page rather than any single
        /// market.
        /// </summary>
        void ToWoodMarket(object sender, EventArgs e)
        {
            // The returned task is not awaited, so the handler returns before the modal page has
            // finished appearing.
            Navigation.PushModalAsync(new ChooseMarket());
        }
    }
    
}
