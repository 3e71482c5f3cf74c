/*
 * Lets the player pick troop trousers from a modal page. The constructor sets armor images only
 * for character 1, each slot only if its armor flag in GlobalSettings is set; other characters
 * keep the XAML sources. Tapping a row closes the modal and stores that row's number in
 * GlobalSettings.TroopTrouserID.
 */
using StrategyGame.GameEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
	public partial class trouserPicker : ContentPage
	{
		public trouserPicker ()
		{
			InitializeComponent ();
            // Runs once at construction, so armor unlocked afterwards shows only in a new picker.
            DisplayCharaczterArmor();
        }

        void DisplayCharaczterArmor()
        {
            if(GlobalSettings.Character == 1)
            {
                // Flags are checked independently: with only Chain and Banded set, just those two
                // images change.
                if (GlobalSettings.AdvancedLeatherisActive)
                {
                    AdvancedLeather.Source = "Studded_03_R.png";
                }
                if (GlobalSettings.ChainisActive)
                {
                    Chain.Source = "Chain_03_R.png";
                }
                if (GlobalSettings.ScaleArmorisActive)
                {
                    ScaleArmor.Source = "Scale_03_R.png";
                }
                if (GlobalSettings.BandedisActive)
                {
                    Banded.Source = "Banded_03_R.png";
                }
                if (GlobalSettings.IronisActive)
                {
                    Iron.Source = "Plate1_03_R.png";
                }
                if (GlobalSettings.GoldisActive)
                {
                    Gold.Source = "Plate2_03_R.png";
                }
            }
        }


        void Row1(object sender, System.EventArgs e)

        {
            // The pop is not awaited, so the ID is written right after the close starts.
            Navigation.PopModalAsync();

            GlobalSettings.TroopTrouserID = 1;


        }

        /// <summary>
        /// Row2 to Row7 repeat Row1, each storing its own row number.
        /// </summary>
        void Row2(object sender, System.EventArgs e)

        {
            Navigation.PopModalAsync();

            GlobalSettings.TroopTrouserID = 2;


        }



        void Row3(object sender, System.EventArgs e)

        {
            Navigation.PopModalAsync();

            GlobalSettings.TroopTrouserID = 3;


        }




        void Row4(object sender, System.EventArgs e)

        {
            Navigation.PopModalAsync();

            GlobalSettings.TroopTrouserID = 4;


        }




        void Row5(object sender, System.EventArgs e)

        {
            Navigation.PopModalAsync();

            GlobalSettings.TroopTrouserID = 5;


        }


        void Row6(object sender, System.EventArgs e)

        {
            Navigation.PopModalAsync();

            GlobalSettings.TroopTrouserID = 6;


        }


        void Row7(object sender, System.EventArgs e)

        {
            Navigation.PopModalAsync();

            GlobalSettings.TroopTrouserID = 7;


        }


    }
}
