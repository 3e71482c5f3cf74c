/*
 * Modal page with one button handler that pops it off the modal stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
	public partial class AttackWarning : ContentPage
	{
		public AttackWarning ()
		{
			InitializeComponent ();
		}
		void LeavePageButton(object sender, EventArgs e)
		{
			Navigation.PopModalAsync ();
		}
	}
}
