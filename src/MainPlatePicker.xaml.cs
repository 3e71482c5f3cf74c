/*
 * Lets the player pick a main plate for the troop. When the page is built it shows the _02_R image
 * of each armor set that GlobalSettings marks active for character 1. Each of the seven row
 * handlers closes this modal page and then writes its row number to
 * GlobalSettings.TroopMainPlateID.
 */
using StrategyGame.GameEngine;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class MainPlatePicker : ContentPage
    {
        public MainPlatePicker()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the image elements it assigns only exist once
            // that call has built the page.
            DisplayCharaczterArmor();
        }

        //Display the proper character's armor
        private void DisplayCharaczterArmor()
        {
            // Only character 1 is handled; for any other value the images keep the sources they
            // were built with. Each flag is checked separately, so any number of sets can appear
            // at once.
            if (GlobalSettings.Character == 1)
            {   //Display Human Armor
                //Advanced Leather
                if (GlobalSettings.AdvancedLeatherisActive == true)
                {
                    AdvancedLeather.Source = "Studded_02_R.png";
                }
                //Chain Mail
                if (GlobalSettings.ChainisActive == true)
                {
                    Chain.Source = "Chain_02_R.png";
                }
                // Scale Armor 
                if (GlobalSettings.ScaleArmorisActive == true)
                {
                    ScaleArmor.Source = "Scale_02_R.png";
                }
                // Banded Mail
                if (GlobalSettings.BandedisActive == true)
                {
                    Banded.Source = "Banded_02_R.png";
                }
                // Iron Plate
                if (GlobalSettings.IronisActive == true)
                {
                    Iron.Source = "Plate1_02_R.png";
                }
                // Golden Tasset
                if (GlobalSettings.GoldisActive == true)
                {
                    Gold.Source = "Plate2_02_R.png";
                }
            }
        }

        private void Row1(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            // PopModalAsync is not awaited, so this assignment runs right after the close has
            // started. Row2 to Row7 follow the same order with IDs 2 to 7, equal to the number in
            // each handler's name.
            GlobalSettings.TroopMainPlateID = 1;
        }

        private void Row2(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            GlobalSettings.TroopMainPlateID = 2;
        }
        private void Row3(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            GlobalSettings.TroopMainPlateID = 3;
        }
        private void Row4(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            GlobalSettings.TroopMainPlateID = 4;
        }
        private void Row5(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            GlobalSettings.TroopMainPlateID = 5;
        }
        private void Row6(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            GlobalSettings.TroopMainPlateID = 6;
        }
        private void Row7(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            GlobalSettings.TroopMainPlateID = 7;
        }
    }
}
