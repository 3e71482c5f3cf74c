/*
 * Offers seven gloves in a modal page. Each RowN handler maps its row one to one onto
 * GlobalSettings.TroopGloveID (row 4 gives ID 4) and then pops the top modal page, so whoever
 * reads the static setting afterwards sees the last pick.
 */
using StrategyGame.GameEngine;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace StrategyGame
{
	public partial class GlovePicker : ContentPage
	{
		public GlovePicker ()
		{
			InitializeComponent ();
        }

        private void Row1(object sender, EventArgs e)
        {
            GlobalSettings.TroopGloveID = 1;
            // The ID is assigned before the unawaited pop, so it has changed by the time the page
            // starts closing, whatever the pop then does.
            Navigation.PopModalAsync();
        }

        private void Row2(object sender, EventArgs e)
        {
            GlobalSettings.TroopGloveID = 2;
            Navigation.PopModalAsync();
        }

        private void Row3(object sender, EventArgs e)
        {
            GlobalSettings.TroopGloveID = 3;
            Navigation.PopModalAsync();
        }

        private void Row4(object sender, EventArgs e)
        {
            GlobalSettings.TroopGloveID = 4;
            Navigation.PopModalAsync();
        }

        private void Row5(object sender, EventArgs e)
        {
            GlobalSettings.TroopGloveID = 5;
            Navigation.PopModalAsync();
        }

        private void Row6(object sender, EventArgs e)
        {
            GlobalSettings.TroopGloveID = 6;
            Navigation.PopModalAsync();
        }

        private void Row7(object sender, EventArgs e)
        {
            GlobalSettings.TroopGloveID = 7;
            Navigation.PopModalAsync();
        }
    }
}
