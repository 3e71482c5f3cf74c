/*
 * Lets the player pick a footwear piece for the troop. When the page is built it swaps in the
 * footwear images of each armor set that GlobalSettings marks active for character 1. Each of the
 * eight row handlers then closes this modal page and stores its row number in
 * GlobalSettings.TroopFootwearID, where other code can read it after the page is gone.
 */
using StrategyGame.GameEngine;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class FootwearPicker : ContentPage
    {
        public FootwearPicker()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because the image elements assigned in this
            // method are only created by that call.
            DisplayCharaczterArmor();
        }

        //Display the proper character's armor
        private void DisplayCharaczterArmor()
        {
            // Only character 1 gets its images changed; for any other value every image keeps the
            // source it was built with. Each flag is tested on its own, so any mix of sets, from
            // none to all six, can show at once. Every file name here ends in _06_R.
            if (GlobalSettings.Character == 1)
            {   //Display Human Armor
                //Advanced Leather
                if (GlobalSettings.AdvancedLeatherisActive == true)
                {
                    AdvancedLeather.Source = "Studded_06_R.png";
                }
                //Chain Mail
                if (GlobalSettings.ChainisActive == true)
                {
                    Chain.Source = "Chain_06_R.png";
                }
                // Scale Armor 
                if (GlobalSettings.ScaleArmorisActive == true)
                {
                    ScaleArmor.Source = "Scale_06_R.png";
                }
                // Banded Mail
                if (GlobalSettings.BandedisActive == true)
                {
                    Banded.Source = "Banded_06_R.png";
                }
                // Iron Plate
                if (GlobalSettings.IronisActive == true)
                {
                    Iron.Source = "Plate1_06_R.png";
                }
                // Golden Tasset
                if (GlobalSettings.GoldisActive == true)
                {
                    Gold.Source = "Plate2_06_R.png";
                }
            }
        }

        private void Row1(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            // The pop is started but not awaited, so this ID is written just after the close
            // begins. Row2 to Row8 repeat this with IDs 2 to 8, matching the number in the
            // handler's name.
            GlobalSettings.TroopFootwearID = 1;
        }

        private void Row2(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            GlobalSettings.TroopFootwearID = 2;
        }
        private void Row3(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            GlobalSettings.TroopFootwearID = 3;
        }
        private void Row4(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            GlobalSettings.TroopFootwearID = 4;
        }
        private void Row5(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            GlobalSettings.TroopFootwearID = 5;
        }
        private void Row6(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            GlobalSettings.TroopFootwearID = 6;
        }
        private void Row7(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            GlobalSettings.TroopFootwearID = 7;
        }
        private void Row8(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            GlobalSettings.TroopFootwearID = 8;
        }
    }
}
