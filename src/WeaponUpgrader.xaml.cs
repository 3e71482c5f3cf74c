/*
 * Shows the polearm and armor upgrade tiers and opens a buy page when a tier is tapped. A timer
 * started in the constructor calls RefreshList every second. RefreshList reads the shared unlock
 * flags, swaps in each unlocked tier's icon and reveals the following tier, so unlocks made
 * elsewhere appear within about a second. Polearm tier taps mark NeueWaffe and open a buy page
 * only for character 1, while armor taps open their buy page for any character.
 */
using StrategyGame.GameEngine;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{

    public partial class WeaponUpgrader : ContentPage
    {
        public WeaponUpgrader()
        {
            InitializeComponent();
            this.StartTimerWhileShown(TimeSpan.FromSeconds(1), () =>
            {
                RefreshList();
                // Returning true keeps the timer running while the page is shown. It stops when a
                // buy page covers it or it is closed, and starts again when the page appears.
                return true;
            });

        }

        /// <summary>
        /// Each flag is checked on its own, not as else-if: with polearm flags 1 to 3 set, slots 1
        /// to 3 get new icons and slots 2 to 4 become visible. Repeating this every tick does no
        /// harm because each write sets the same value again.
        /// </summary>
        void RefreshList()
        {
            if (GlobalSettings.PoleArms1isActive)
            {
                Weapon1.Source = "PoleArms5";
                Weapon2.IsVisible = true;
                // Any set flag clears NeueWaffe on every tick, so a true set by a tier tap lasts
                // only until the first refresh after this page shows again.
                GlobalSettings.NeueWaffe = false;
            }
            if (GlobalSettings.PoleArms2isActive)
            {
                Weapon2.Source = "PoleArms1";
                Weapon3.IsVisible = true;
                GlobalSettings.NeueWaffe = false;
            }
            if (GlobalSettings.PoleArms3isActive)
            {
                Weapon3.Source = "PoleArms4";
                Weapon4.IsVisible = true;

                GlobalSettings.NeueWaffe = false;
            }
            if (GlobalSettings.PoleArms4isActive)
            {
                Weapon4.Source = "PoleArms2";
                Weapon5.IsVisible = true;

                GlobalSettings.NeueWaffe = false;
            }
            // The last polearm tier reveals no further slot.
            if (GlobalSettings.PoleArms5isActive)
            {
                Weapon5.Source = "PoleArms3";

                GlobalSettings.NeueWaffe = false;
            }

            // Armor follows the same chain: AdvancedLather, Chain, ScaleArmor, Banded, Iron, then
            // Gold.
            if (GlobalSettings.AdvancedLeatherisActive)
            {
                AdvancedLather.Source = "AdvancedLeather.png";
                Chain.IsVisible = true;

                GlobalSettings.NeueWaffe = false;
            }
            if (GlobalSettings.ChainisActive)
            {
                Chain.Source = "ChainIcon";
                ScaleArmor.IsVisible = true;

                GlobalSettings.NeueWaffe = false;
            }
            if (GlobalSettings.ScaleArmorisActive)
            {
                ScaleArmor.Source = "ScaleIcon";
                Banded.IsVisible = true;

                GlobalSettings.NeueWaffe = false;
            }
            if (GlobalSettings.BandedisActive)
            {
                Banded.Source = "BandedIcon";
                Iron.IsVisible = true;

                GlobalSettings.NeueWaffe = false;
            }
            if (GlobalSettings.IronisActive)
            {
                Iron.Source = "IronPlateIcon";
                Gold.IsVisible = true;
                
                GlobalSettings.NeueWaffe = false;
            }
            // Gold ends the chain, so it only sets its own visibility again.
            if (GlobalSettings.GoldisActive)
            {
                Gold.Source = "GoldenIronIcon.png";
                Gold.IsVisible = true;
                GlobalSettings.NeueWaffe = false;
            }
        }



        void Weapon1Upgrader(object sender, System.EventArgs e)

        {
            // Set before the character check, so it becomes true even when no buy page opens.
            GlobalSettings.NeueWaffe = true;
            
            // As for tiers 2 to 5, the buy page opens only when Character is 1.
            if (GlobalSettings.Character == 1)
            {
            // Not awaited, so the handler returns as soon as the push starts.
            Navigation.PushModalAsync(new PoleArms1BuyPage());
            
            }
        }


        void Weapon2Upgrader(object sender, System.EventArgs e)

        {
            GlobalSettings.NeueWaffe = true;

            if (GlobalSettings.Character == 1)
            {
                Navigation.PushModalAsync(new PoleArms2BuyPage());
            }
        }

        void Weapon3Upgrader(object sender, System.EventArgs e)

        {
            GlobalSettings.NeueWaffe = true;

            if (GlobalSettings.Character == 1)
            {

                Navigation.PushModalAsync(new PoleArms3BuyPage());
            }
        }



        void Weapon4Upgrader(object sender, System.EventArgs e)

        {
            GlobalSettings.NeueWaffe = true;

            if (GlobalSettings.Character == 1)
            {
                Navigation.PushModalAsync(new PoleArms4BuyPage());
            }
        }




        void Weapon5Upgrader(object sender, System.EventArgs e)

        {
            GlobalSettings.NeueWaffe = true;

            if (GlobalSettings.Character == 1)
            {
                Navigation.PushModalAsync(new PoleArms5BuyPage());
            }
        }




        /// <summary>
        /// Armor buy pages open for any character and leave NeueWaffe unchanged.
        /// </summary>
        void AdvancedLeatherUpgrader(object sender, System.EventArgs e)

        {
          Navigation.PushModalAsync(new AdvancedLeatherBuyPage());
        }
        void ChainUpgrader(object sender, System.EventArgs e)

        {
                Navigation.PushModalAsync(new ChainBuyPage());
        }
        void ScaleUpgrader(object sender, System.EventArgs e)

        {
                Navigation.PushModalAsync(new ScaleArmorBuyPage());
        }
        void BandedUpgrader(object sender, System.EventArgs e)

        {
             Navigation.PushModalAsync(new BandedBuyPage());
        }
        void IronUpgrader(object sender, System.EventArgs e)

        {
                Navigation.PushModalAsync(new IronArmorBuyPage());
        }


        void GoldUpgrader(object sender, System.EventArgs e)

        {
                // GolddArmorBuyPage is the buy page for the final armor tier.
                Navigation.PushModalAsync(new GolddArmorBuyPage());
        }

    }
}
