/*
 * Pre-game setup page: it shows the chosen character's portrait, stores the picked difficulty in
 * GlobalSettings, opens the character chooser on a tap, and starts the game. The portrait is set
 * in OnAppearing, so when this page shows again after CharacterChooseOverview closes, the new pick
 * appears.
 */
using System;


using Xamarin.Forms;
namespace StrategyGame
{
    public partial class PreStart : ContentPage
    {
        public PreStart()
        {
            InitializeComponent();

        }

        protected override void OnAppearing()
        {

            // Character values 1 to 6 each select one image; any other value leaves the current
            // Source unchanged.
            if (GameEngine.GlobalSettings.Character == 1)
            {
                DisplayCharacter.Source = "Male_02_R.png";
            }

            if (GameEngine.GlobalSettings.Character == 2)
            {
                DisplayCharacter.Source = "Male_08_R.png";
            }

            if (GameEngine.GlobalSettings.Character == 3)
            {
                DisplayCharacter.Source = "Male_11_R.png";
            }

            if (GameEngine.GlobalSettings.Character == 4)
            {
                DisplayCharacter.Source = "Male_13_R.png";
            }

            if (GameEngine.GlobalSettings.Character == 5)
            {
                DisplayCharacter.Source = "Male_15_R.png";
            }

            if (GameEngine.GlobalSettings.Character == 6)
            {
                DisplayCharacter.Source = "Male_16_R.png";
            }
        }

        private async void StartGame(object sender, EventArgs e)
        {
           // Grows the button to 1.125 times its size over 250 ms and shrinks it back, so the
           // pulse lasts half a second before navigation.
           await StartGameButton.ScaleTo(1.125, 250);
           await StartGameButton.ScaleTo(1, 250);
            // Replaces this modal page with LoadPage; neither call is awaited.
            Navigation.PopModalAsync();
            Navigation.PushModalAsync(new LoadPage());
        }

        private void DifficultyPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = 0;
            string Difficulty = DifficultyPicker.Items[DifficultyPicker.SelectedIndex];


            // Easy maps to 1, Normal to 2 and Hard to 3; any other entry keeps the default 0.
            if(Difficulty == "Easy")
            {
                i = 1;
            }

            if (Difficulty == "Normal")
            {
                i = 2;
            }
            if (Difficulty == "Hard")
            {
                i = 3;
            }

            GameEngine.GlobalSettings.DifficultyLevel = i;
        }

        

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new CharacterChooseOverview());
           

        }
    }
}
