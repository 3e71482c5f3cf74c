/*
 * Turns the catalog page into a launcher for building pages: each click handler opens one
 * building's page modally, creating a fresh page instance on every tap, so no page state carries
 * over between visits. The pushes are not awaited, and each building page closes itself, as
 * CitizenBuilding and LumberjackBuilding do through PopModalAsync.
 */
using System;
using Xamarin.Forms;

namespace StrategyGame
{
	public partial class Catalog : ContentPage
	{
		/// <summary>
		/// Only loads the generated layout; the page keeps no fields of its own.
		/// </summary>
		public Catalog ()
		{
			InitializeComponent ();
		}

        private void CitizenCatalog(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new CitizenBuilding());
        }

        private void ToLumberjack(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new LumberjackBuilding());
        }

        private void StoneMason(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new StoneMasonBuilding());
        }

        private void CropfieldIcon(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new CropfieldBuilding());
        }

        private void ToBackery(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new BackeryBuilding());
        }

        private void ToHunter(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new HunterBuilding());
        }

        private void ToWinegrower(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new winegrowerBuilding());
        }

        private void ToIronMine(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new IroneMineBuilding());
        }

        private void ToBlackSmith(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new BlacksmithBuilding());
        }

        private void ToCoalMine(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new CoalMineBuilding());
        }
    }
}
