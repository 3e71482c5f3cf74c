/*
 * Settings page whose code only loads its generated layout and declares three button click
 * handlers.
 */
using System;
using Xamarin.Forms;

namespace StrategyGame
{
	public partial class PreSettings : ContentPage
	{
		public PreSettings ()
		{
			InitializeComponent ();
		}

        void Button_Clicked(object sender, EventArgs e)
        {
            
        }

        void Button_Clicked_1(object sender, EventArgs e)
        {
            
        }

        void Button_Clicked_2(object sender, EventArgs e)
        {
            
        }
    }
}
