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
        /// Both tap handlers open their editor modally above the barracks screen, which remains on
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
    }
}
