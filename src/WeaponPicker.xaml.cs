/*
 * Lets the player pick a troop weapon from a modal page. On construction it fills the Weapon1 to
 * Weapon6 images from a fixed set chosen by GlobalSettings.Character. For character 1 it fills
 * only the slots whose polearm flag is set. Tapping a row closes the modal and stores that row's
 * number in GlobalSettings.TroopWeaponID, which is all the page passes back.
 */
using StrategyGame.GameEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class WeaponPicker : ContentPage
    {
        public WeaponPicker()
        {
            InitializeComponent();
            // Runs once per page instance, so flags that change later show only in a newly created
            // picker.
            DisplayCharacterWeapons();
        }

        void DisplayCharacterWeapons()
        {
            // The checks are separate ifs, but Character holds one value, so at most one set
            // applies; any value outside 1 to 6 leaves every XAML default.
            if (GlobalSettings.Character == 3)
            {
                Weapon1.Source = "BluntWeapons_02_R.png";
                Weapon2.Source = "BluntWeapons_03_R.png";
                Weapon3.Source = "BluntWeapons_04_R.png";
                Weapon4.Source = "BluntWeapons_05_R.png";
                // Only characters 3 and 5 fill Weapon6; for the others it keeps its XAML source.
                Weapon5.Source = "ExtraHandheld_03_R.png";
                Weapon6.Source = "ExtraHandheld_02_R.png";
            }
            if (GlobalSettings.Character == 4)
            {
                Weapon1.Source = "Bows_01_R.png";
                Weapon2.Source = "Bows_02_R.png";
                Weapon3.Source = "Bows_03_R.png";
                Weapon4.Source = "Bows_04_R.png";
                Weapon5.Source = "Bows_05_R.png";
            }
            if (GlobalSettings.Character == 2)
            {
                Weapon1.Source = "Axes_01_R.png";
                Weapon2.Source = "Axes_02_R.png";
                Weapon3.Source = "Axes_03_R.png";
                Weapon4.Source = "Axes_05_R.png";
                Weapon5.Source = "ExtraHandheld_04_R.png";
            }
            if (GlobalSettings.Character == 6)
            {
                Weapon1.Source = "Swords_01_R.png";
                Weapon2.Source = "Swords_02_R.png";
                Weapon3.Source = "Swords_05_R.png";
                Weapon4.Source = "Swords_08_R.png";
                Weapon5.Source = "Swords_010_R.png";
            }
            if (GlobalSettings.Character == 1)
            {
                // Each slot depends on its own flag, so with flags 1 and 2 set only Weapon1 and
                // Weapon2 change and the rest keep their XAML sources.
                if (GlobalSettings.PoleArms1isActive)
                {
                    Weapon1.Source = "Polearms_05_R.png";
                }
                if (GlobalSettings.PoleArms2isActive)
                {
                    Weapon2.Source = "Polearms_01_R.png";
                }
                if (GlobalSettings.PoleArms3isActive)
                {
                    Weapon3.Source = "Polearms_04_R.png";
                }
                if (GlobalSettings.PoleArms4isActive)
                {
                    Weapon4.Source = "Polearms_02_R.png";
                }
                if (GlobalSettings.PoleArms5isActive)
                {
                    Weapon5.Source = "Polearms_03_R.png";
                }
            }
            if (GlobalSettings.Character == 5)
            {
                Weapon1.Source = "Spears_01_R.png";
                Weapon2.Source = "Spears_03_R.png";
                Weapon3.Source = "Spears_04_R.png";
                Weapon4.Source = "Spears_05_R.png";
                Weapon5.Source = "Spears_05_R.png";
                Weapon6.Source = "ExtraHandheld_01_R.png";
            }

        }

        void Row1(object sender, System.EventArgs e)

        {
            // The pop is not awaited, so the ID assignment below runs right after the close starts
            // rather than after it finishes.
            Navigation.PopModalAsync();

            GlobalSettings.TroopWeaponID = 1;


        }

        /// <summary>
        /// Same as Row1 but stores 2; Row3 to Row7 follow the pattern, each storing its own row
        /// number.
        /// </summary>
        void Row2(object sender, System.EventArgs e)

        {
            Navigation.PopModalAsync();

            GlobalSettings.TroopWeaponID = 2;


        }



        void Row3(object sender, System.EventArgs e)

        {
            Navigation.PopModalAsync();

            GlobalSettings.TroopWeaponID = 3;


        }




        void Row4(object sender, System.EventArgs e)

        {
            Navigation.PopModalAsync();

            GlobalSettings.TroopWeaponID = 4;


        }




        void Row5(object sender, System.EventArgs e)

        {
            Navigation.PopModalAsync();

            GlobalSettings.TroopWeaponID = 5;


        }


        void Row6(object sender, System.EventArgs e)

        {
            Navigation.PopModalAsync();

            GlobalSettings.TroopWeaponID = 6;


        }


        void Row7(object sender, System.EventArgs e)

        {
            Navigation.PopModalAsync();

            GlobalSettings.TroopWeaponID = 7;


        }


    }
}
