/*
 * Front menu where each tap handler briefly pulses its icon and then opens a page modally.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class StartPage : ContentPage
    {
        public StartPage()
        {
            InitializeComponent();
        }

        private async void ToPreStart(object sender, EventArgs e)
        {
            // ScaleTo is not awaited, so the grow to 2 runs for only 50 ms before the shrink back
            // to 1 starts, and navigation begins while that shrink still plays.
            NewGameIcon.ScaleTo(2, 500);
            await Task.Delay(50);
            NewGameIcon.ScaleTo(1, 500);
            Navigation.PushModalAsync(new PreStart());
        }

        private async void LoadGameButton(object sender, EventArgs e)
        {
            LoadGameIcon.ScaleTo(2, 500);
            await Task.Delay(50);
            LoadGameIcon.ScaleTo(1, 500);
            // The top modal is popped before GameTabbedPage is pushed in its place.
            Navigation.PopModalAsync();
            Navigation.PushModalAsync(new GameTabbedPage());
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            CharacterButton.ScaleTo(2, 500);
            await Task.Delay(50);
            CharacterButton.ScaleTo(1, 500);
            Navigation.PushModalAsync(new CharacterChooseOverview());
        }
    }
}
