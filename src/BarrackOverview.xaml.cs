using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    
    public partial class BarrackOverview : ContentPage
	{
		public BarrackOverview ()
		{
			InitializeComponent ();
		}

        /// <summary>
        /// The tap handlers open their pages modally above the barracks screen, which remains on
        /// the stack underneath.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new TroopEditor());
        }

        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new WeaponUpgrader());
        }

        private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new TroopTrainingOverview());
        }
    }
}
