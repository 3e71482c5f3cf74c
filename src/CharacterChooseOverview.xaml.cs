/*
 * Lets the player step forward or backward through six characters and then close the page. Each
 * step moves the shared number field, shows that character's portrait and up to three bonus icons
 * with amounts, and writes the same index to GameEngine.GlobalSettings.Character, so the character
 * on screen when the page is popped is the one stored. Both step handlers park number at 0 or 7 to
 * wrap around the ends. The two other tap handlers only pop the modal page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class CharacterChooseOverview : ContentPage
    {
        /// <summary>
        /// Index of the shown character, 1 to 6, matching GlobalSettings.Character. 0 means no tap
        /// yet. The back handler can leave it at 7, which both handlers take as 1.
        /// </summary>
        int number = 0;

        /// <summary>
        /// Builds the XAML layout, which supplies the portrait, bonus images and labels that the
        /// tap handlers write to.
        /// </summary>
        public CharacterChooseOverview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forward tap. Picks the character after the shown one, wrapping from 6 to 1, then fills
        /// the same controls the back handler fills.
        /// </summary>
        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Only the forward handler sets this heading; the back handler leaves it unchanged.
            CharacterText.Text = "Bonus";

            // Maps 0 (no tap yet, or character 6 after a forward tap) to 1, each of 1 to 5 to the
            // next value, and 7 to 2; for example 3 % 6 + 1 = 4 and 7 % 6 + 1 = 2.
            number = number % 6 + 1;

            if (number == 1)
            {
                DisplayCharacter.Source = "Male_02_R.png";

                GameEngine.GlobalSettings.Character = 1;

                DisplayAdvantage1.Source = "Male_05_T.png";

                A1Label.Text = "400";

                // Characters with a single bonus blank the second and third icons so those shown
                // for character 3 don't stay on screen.
                DisplayAdvantage2.Source = "";

                DisplayAdvantage3.Source = "";
            }

            if (number == 2)
            {
                DisplayCharacter.Source = "Male_08_R.png";

                GameEngine.GlobalSettings.Character = 2;

                DisplayAdvantage1.Source = "Salt_R.png";

                A1Label.Text = "400";

                DisplayAdvantage2.Source = "";

                DisplayAdvantage3.Source = "";
            }

            // Character 3 is the only one with three bonuses and the only one that fills A2Label
            // and A3Label. From 3, a forward tap lands on 4 and a back tap on 2, and both of those
            // clear the two labels.
            if (number == 3)
            {
                DisplayCharacter.Source = "Male_11_R.png";

                GameEngine.GlobalSettings.Character = 3;

                DisplayAdvantage1.Source = "Wood_Log_1_R.png";
                DisplayAdvantage2.Source = "Stone_1_R.png";
                DisplayAdvantage3.Source = "Coin_R.png";

                A1Label.Text = "100";
                A2Label.Text = "50";
                A3Label.Text = "25";
            }

            if (number == 4)
            {
                DisplayCharacter.Source = "Male_13_R.png";

                GameEngine.GlobalSettings.Character = 4;

                DisplayAdvantage1.Source = "Coin_R.png";

                A1Label.Text = "400";

                DisplayAdvantage2.Source = "";

                DisplayAdvantage3.Source = "";

                A2Label.Text = "";
                A3Label.Text = "";
            }

            if (number == 5)
            {
                DisplayCharacter.Source = "Male_15_R.png";

                GameEngine.GlobalSettings.Character = 5;

                DisplayAdvantage1.Source = "Male_14_R.png";

                A1Label.Text = "100";

                DisplayAdvantage2.Source = "";

                DisplayAdvantage3.Source = "";
            }

            if (number == 6)
            {
                DisplayCharacter.Source = "Male_16_R.png";

                GameEngine.GlobalSettings.Character = 6;

                DisplayAdvantage1.Source = "Fortifications_R_001.png";

                A1Label.Text = "400";

                DisplayAdvantage2.Source = "";

                DisplayAdvantage3.Source = "";
            }

            // After character 6 this stores 0, so the next forward tap gives 1 and the next back
            // tap gives (0 + 4) % 6 + 1 = 5. The starting 0 behaves the same way, so a first back
            // tap shows character 5.
            if (number > 5)
            {
                number = number - 6;
            }

        }

        /// <summary>
        /// Pops this page off the modal stack; GlobalSettings.Character keeps the character last
        /// shown.
        /// </summary>
        void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        /// <summary>
        /// Back tap. It sets the portrait, GlobalSettings.Character and the bonus icons and labels
        /// as the forward handler does for the same character.
        /// </summary>
        void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            // Steps back one place: 2 to 6 become 1 to 5, both 1 and 7 become 6, and 0 becomes 5;
            // for example (3 + 4) % 6 + 1 = 2 and (7 + 4) % 6 + 1 = 6.
            number = (number + 4) % 6 + 1;

            if (number == 1)
            {
                DisplayCharacter.Source = "Male_02_R.png";

                GameEngine.GlobalSettings.Character = 1;

                DisplayAdvantage1.Source = "Male_05_T.png";
                DisplayAdvantage2.Source = "";
                DisplayAdvantage3.Source = "";

                A1Label.Text = "400";
                A2Label.Text = "";
                A3Label.Text = "";
            }

            if (number == 2)
            {
                DisplayCharacter.Source = "Male_08_R.png";

                GameEngine.GlobalSettings.Character = 2;

                DisplayAdvantage1.Source = "Salt_R.png";
                DisplayAdvantage2.Source = "";
                DisplayAdvantage3.Source = "";

                A1Label.Text = "400";
                A2Label.Text = "";
                A3Label.Text = "";
            }

            if (number == 3)
            {
                DisplayCharacter.Source = "Male_11_R.png";

                GameEngine.GlobalSettings.Character = 3;

                DisplayAdvantage1.Source = "Wood_Log_1_R.png";
                DisplayAdvantage2.Source = "Stone_1_R.png";
                DisplayAdvantage3.Source = "Coin_R.png";

                A1Label.Text = "100";
                A2Label.Text = "50";
                A3Label.Text = "25";
            }

            if (number == 4)
            {
                DisplayCharacter.Source = "Male_13_R.png";

                GameEngine.GlobalSettings.Character = 4;

                DisplayAdvantage1.Source = "Coin_R.png";
                DisplayAdvantage2.Source = "";
                DisplayAdvantage3.Source = "";

                A1Label.Text = "400";
                A2Label.Text = "";
                A3Label.Text = "";
            }

            if (number == 5)
            {
                DisplayCharacter.Source = "Male_15_R.png";

                GameEngine.GlobalSettings.Character = 5;

                DisplayAdvantage1.Source = "Male_14_R.png";
                DisplayAdvantage2.Source = "";
                DisplayAdvantage3.Source = "";

                A1Label.Text = "100";
                A2Label.Text = "";
                A3Label.Text = "";
            }

            if (number == 6)
            {
                DisplayCharacter.Source = "Male_16_R.png";

                GameEngine.GlobalSettings.Character = 6;

                DisplayAdvantage1.Source = "Fortifications_R_001.png";
                DisplayAdvantage2.Source = "";
                DisplayAdvantage3.Source = "";

                A1Label.Text = "400";
                A2Label.Text = "";
                A3Label.Text = "";
            }

            // Wraps backward. From 1 it jumps to 7, so the next back tap shows character 6 and the
            // next forward tap character 2.
            if (number < 2)
            {
                number = 7;
            }

        }

        /// <summary>
        /// Same as the other close handler: it pops the modal page and leaves the stored character
        /// unchanged.
        /// </summary>
        void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }
    }
}
