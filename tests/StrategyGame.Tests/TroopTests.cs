/*
 * Exercises the barracks through the Phone helper: the troop editor with its part pickers and
 * purchase, the weapon and armor upgrades, troop training, and the castle and troop camp tabs.
 * Each test first sets GlobalSettings flags to fix which items are owned, because those statics
 * carry over between tests. It then taps and picks, and reads the results from the database and
 * the shown labels. Some checks target timed refresh: a page left beneath another, or a tab not
 * shown, must stop rewriting values, which the tests observe by changing a value and waiting.
 */
using StrategyGame.GameEngine;
using Xamarin.Forms;
using Xunit;

namespace StrategyGame.Tests
{
    public class TroopTests : GameTest
    {
        /// <summary>
        /// Starts a new game, opens the Barracks tab and taps the named entry; callers then wait
        /// for the page that entry opens.
        /// </summary>
        void OpenBarracks(string entry)
        {
            NewGame();
            Phone.Tab("Barracks");
            Phone.Tap(entry);
        }

        [Fact]
        public void TroopEditorSetsStatsAndBuysTroops()
        {
            // Zeroing every part ID gives the editor a known starting outfit.
            GlobalSettings.TroopMainPlateID = 0;
            GlobalSettings.TroopHelmID = 0;
            GlobalSettings.TroopTrouserID = 0;
            GlobalSettings.TroopFootwearID = 0;
            GlobalSettings.TroopWeaponID = 0;
            OpenBarracks("Troop editor");
            Until(() => Top is TroopEditor);

            Phone.Tap("TroopFootwear");
            Until(() => Top is FootwearPicker);
            Phone.Tap("Other");
            Until(() => Top is TroopEditor);
            Phone.Tap("TroopMainPlate");
            Until(() => Top is MainPlatePicker);
            Phone.Tap("Leather");
            Until(() => Top is TroopEditor);
            Phone.Tap("TroopHelm");
            Until(() => Top is HelmetPicker);
            Phone.Tap("Chain Mail");
            Until(() => Top is TroopEditor);
            Phone.Tap("Gloves");
            Until(() => Top is GlovePicker);
            Phone.Tap("Iron Plate");
            Until(() => Top is TroopEditor);
            // Iron Plate on the glove picker stores glove ID 6.
            Assert.Equal(6, GlobalSettings.TroopGloveID);
            // Until is needed because the indicators update only after the editor reappears; the
            // chosen parts give armor 1 and foot 2.
            Until(() => Shows("ArmorIndikator: 1/10"));
            Assert.True(Shows("FootIndikator: 2/10"));
            Assert.True(Shows("TroopHelm: (Chain_01_R.png)"));

            // Picker index 1 is expected to cost 50 coins.
            Phone.Pick("AmountOfTroops", 1);
            Assert.True(Shows("CoinLabel: 50"));
            // With 49 coins, one short, the purchase must fail: the info page appears, and no
            // coins are spent and no troops are added.
            Set("Coins", 49);
            Phone.Tap("Buy");
            Until(() => Top is NotEnoughResourcesInfo);
            Assert.Equal(49, Count("Coins"));
            Assert.Equal(0, Count("Troop"));
            // The info page returns to the editor by itself, so the wait is 6 seconds, longer than
            // the default 5.
            Until(() => Top is TroopEditor, 6);

            Set("Coins", 500);
            Phone.Tap("Buy");
            // With 500 coins the purchase returns to the game tabs, spends 50 (500 to 450), adds 5
            // troops and saves the editor's armor and foot stats.
            Until(() => Top is GameTabbedPage);
            Assert.Equal(1, Count("TroopArmor"));
            Assert.Equal(2, Count("TroopFoot"));
            Assert.Equal(450, Count("Coins"));
            Assert.Equal(5, Count("Troop"));

            // The editor left beneath the game tabs no longer rewrites the stats.
            GlobalSettings.P_TroopArmor = 9;
            // The 1.5 second wait gives a leftover timer time to fire; P_TroopArmor staying at 9
            // shows that none did.
            Phone.Wait(1.5);
            Assert.Equal(9, GlobalSettings.P_TroopArmor);
        }

        [Fact]
        public void UpgradesSwitchTiersOnAndUnlockTheirImages()
        {
            // Pole arms start off, leather and chain owned, scale and banded not owned.
            GlobalSettings.PoleArms1isActive = false;
            GlobalSettings.PoleArms2isActive = false;
            GlobalSettings.AdvancedLeatherisActive = true;
            GlobalSettings.ChainisActive = true;
            GlobalSettings.ScaleArmorisActive = false;
            GlobalSettings.BandedisActive = false;
            OpenBarracks("Weapon upgrades");
            Until(() => Top is WeaponUpgrader);
            // An empty image in parentheses marks an upgrade that is offered but not owned;
            // Weapon2 and Banded stay absent until the tier before them is bought.
            Until(() => Shows("ScaleArmor: ()"), 2);
            Assert.False(Shows("Weapon2:"));
            Assert.False(Shows("Banded:"));

            // With Character 2, tapping Weapon1 stays on the upgrader, so only Character 1 reaches
            // the buy page.
            GlobalSettings.Character = 2;
            Phone.Tap("Weapon1");
            Assert.True(Top is WeaponUpgrader);
            Assert.Equal(2, GlobalSettings.Character);
            GlobalSettings.Character = 1;
            Phone.Tap("Weapon1");
            Until(() => Top is PoleArms1BuyPage);
            Phone.Tap("Buy");
            Until(() => Top is WeaponUpgrader);
            Phone.Tap("ScaleArmor");
            Until(() => Top is ScaleArmorBuyPage);
            Phone.Tap("Buy");
            Until(() => Top is WeaponUpgrader);
            // After both purchases Weapon1 and ScaleArmor show their images, and Weapon2 and
            // Banded appear empty as the next tiers.
            Until(() => Shows("Weapon1: (PoleArms5)") && Shows("Weapon2: ()") && Shows("ScaleArmor: (ScaleIcon)") && Shows("Banded: ()"), 2);

            Phone.Back();
            Phone.Tap("Troop editor");
            Until(() => Top is TroopEditor);
            Phone.Tap("TroopWeapon");
            Until(() => Top is WeaponPicker);
            // The pickers show images for bought upgrades and keep unbought ones empty.
            Assert.True(Shows("Weapon1: (Polearms_05_R.png)"));
            Phone.Back();
            Phone.Tap("TroopHelm");
            Until(() => Top is HelmetPicker);
            Assert.True(Shows("ScaleArmor: (Scale_01_R.png)"));
            Assert.True(Shows("Banded: ()"));
        }

        [Fact]
        public void TroopTrainingTrainsForCoins()
        {
            OpenBarracks("Troop training");
            Until(() => Top is TroopTrainingOverview);
            Phone.Tap("Train");
            // Picker index 2 gives 10 troops for 50 coins.
            Phone.Pick("AmountOfTroops", 2);
            Assert.True(Shows("TroopLabel: 10"));
            Assert.True(Shows("CoinLabel: 50"));
            Phone.Tap("Train");
            // The second Train commits the purchase: 10 troops, and coins drop from 500 to 450.
            Assert.Equal(10, Count("Troop"));
            Assert.Equal(450, Count("Coins"));

            // With 49 coins training fails and returns to the tabs, leaving troops and coins
            // unchanged.
            Set("Coins", 49);
            Phone.Pick("AmountOfTroops", 2);
            Phone.Tap("Train");
            Until(() => Top is GameTabbedPage);
            Assert.Equal(10, Count("Troop"));
            Assert.Equal(49, Count("Coins"));
        }

        [Fact]
        public void CastleAndTroopCampShowTheStoredCounts()
        {
            NewGame();
            Set("Citizen", 15);
            Set("Troop", 7);
            Set("CastleHealth", 640);
            Set("TroopArmor", 2);
            Set("TroopMeele", 3);
            Set("TroopRange", 4);
            Set("TroopFoot", 5);
            Set("TroopTactic", 6);

            Phone.Tab("Castle");
            // CoinCount 500 is the Easy seed, and health shows out of 1000.
            Until(() => Shows("CitizenLabel1: 15") && Shows("CoinCount: 500") && Shows("HealthLabel: 640/1000") && Shows("TroopLabel: 7"), 2);
            Phone.Tab("Troops");
            Until(() => Shows("ArmorIndikator: 2") && Shows("MeeleIndikator: 3") && Shows("RangeIndikator: 4")
                && Shows("FootIndikator: 5") && Shows("StrategyIndikator: 6") && Shows("TroopIndikator: 7"), 2);

            // A tab that is left stops its refresh and takes it up again when shown.
            Phone.Tab("Castle");
            // The count changes while the Castle tab is shown, so the hidden Troops tab must not
            // pick it up.
            Set("Troop", 8);
            Phone.Wait(1.5);
            // Children[4] is Troops in the tab order Resources, Buildings, Castle, Barracks,
            // Troops; its label is read on the loop and must still say 7.
            var camp = Phone.Loop.Invoke(() => ((TabbedPage)Top).Children[4].FindByName<Label>("TroopIndikator").Text);
            Assert.Equal("7", camp);
            Phone.Tab("Troops");
            // Showing Troops again resumes the refresh, so 8 appears.
            Until(() => Shows("TroopIndikator: 8"), 2);
        }
    }
}
