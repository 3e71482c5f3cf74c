/*
 * Lets the player pick a helmet for the troop. After the page is built it shows the helmet image
 * of each armor set that GlobalSettings marks active for character 1. Each of the seven row
 * handlers stores its row number in GlobalSettings.TroopHelmID and then closes this modal page.
 */
using StrategyGame.GameEngine;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace StrategyGame
{
	public partial class HelmetPicker : ContentPage
	{
		public HelmetPicker ()
		{
			InitializeComponent ();
            // Needs InitializeComponent to have run first, since the named image elements it sets
            // are created there.
            DisplayCharaczterArmor();
        }

        //Display the proper character's armor
        private void DisplayCharaczterArmor()
        {
            // Characters other than 1 leave every image as built. The six flags are independent,
            // so several sets may be shown together.
            if (GlobalSettings.Character == 1)
            {   //Display Human Armor
                //Advanced Leather
                if (GlobalSettings.AdvancedLeatherisActive == true)
                {
                    AdvancedLeather.Source = "Studded_01_R.png";
                }
                //Chain Mail
                if (GlobalSettings.ChainisActive == true)
                {
                    Chain.Source = "Chain_01_R.png";
                }
                // Scale Armor 
                if (GlobalSettings.ScaleArmorisActive == true)
                {
                    ScaleArmor.Source = "Scale_01_R.png";
                }
                // Banded Mail
                if (GlobalSettings.BandedisActive == true)
                {
                    // Unlike the other sets, whose files follow the SetName_01_R pattern, the
                    // banded set's helmet comes from the ExtraHeadgear series.
                    Banded.Source = "ExtraHeadgear_02_R.png";
                }
                // Iron Plate
                if (GlobalSettings.IronisActive == true)
                {
                    Iron.Source = "Plate1_01_R.png";
                }
                // Golden Tasset
                if (GlobalSettings.GoldisActive == true)
                {
                    Gold.Source = "Plate2_01_R.png";
                }
            }
        }

        private void Row1(object sender, EventArgs e)
        {
            // Here the ID is stored before the pop starts, the reverse of the footwear and main
            // plate pickers, so the value is already set when the page begins to close. Row2 to
            // Row7 do the same with IDs 2 to 7.
            GlobalSettings.TroopHelmID = 1;
            Navigation.PopModalAsync();
        }

        private void Row2(object sender, EventArgs e)
        {
            GlobalSettings.TroopHelmID = 2;
            Navigation.PopModalAsync();
        }
        private void Row3(object sender, EventArgs e)
        {
            GlobalSettings.TroopHelmID = 3;
            Navigation.PopModalAsync();
        }
        private void Row4(object sender, EventArgs e)
        {
            GlobalSettings.TroopHelmID = 4;
            Navigation.PopModalAsync();
        }
        private void Row5(object sender, EventArgs e)
        {
            GlobalSettings.TroopHelmID = 5;
            Navigation.PopModalAsync();
        }
        private void Row6(object sender, EventArgs e)
        {
            GlobalSettings.TroopHelmID = 6;
            Navigation.PopModalAsync();
        }
        private void Row7(object sender, EventArgs e)
        {
            GlobalSettings.TroopHelmID = 7;
            Navigation.PopModalAsync();
        }
    }
}
