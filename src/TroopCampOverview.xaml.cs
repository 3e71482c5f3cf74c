/*
 * Shows six troop counts read from the database and rereads them once a second while the page is
 * shown, and pulses the troop image when the page appears. The constructor creates the database
 * handle before the timer starts, so every tick's RefreshList can use it.
 */
using System;
using System.Collections.ObjectModel;
using StrategyGame.GameEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
	public partial class TroopCampOverview : ContentPage
	{
		public ObservableCollection<Resources> Items { get; set; }

		/// <summary>
		/// Created once per page and shared by every RefreshList call.
		/// </summary>
		ToDoDatabase database;
		public TroopCampOverview ()
		{
			database = new ToDoDatabase();
			InitializeComponent ();
			// Returning true keeps the timer firing while the page is shown; it stops when the page
			// is left and starts again when the page appears.
			this.StartTimerWhileShown(new TimeSpan(0,0,1), () =>
			{

				RefreshList();
				return true;
			});
		}

		protected async override void OnAppearing()
		{
			// Eighteen awaited steps alternate the scale between 1.6 and 1.4, each taking 1000 ms,
			// so one run lasts about 18 seconds and ends at 1.4.
			await TroopMan.ScaleTo(1.6, 1000);
			await TroopMan.ScaleTo(1.4, 1000);
			await TroopMan.ScaleTo(1.6, 1000);
			await TroopMan.ScaleTo(1.4, 1000);
			await TroopMan.ScaleTo(1.6, 1000);
			await TroopMan.ScaleTo(1.4, 1000);
			await TroopMan.ScaleTo(1.6, 1000);
			await TroopMan.ScaleTo(1.4, 1000);
			await TroopMan.ScaleTo(1.6, 1000);
			await TroopMan.ScaleTo(1.4, 1000);
			await TroopMan.ScaleTo(1.6, 1000);
			await TroopMan.ScaleTo(1.4, 1000);
			await TroopMan.ScaleTo(1.6, 1000);
			await TroopMan.ScaleTo(1.4, 1000);
			await TroopMan.ScaleTo(1.6, 1000);
			await TroopMan.ScaleTo(1.4, 1000);
			await TroopMan.ScaleTo(1.6, 1000);
			await TroopMan.ScaleTo(1.4, 1000);
		}
		void RefreshList()
		{
			// Each tick does six separate lookups by key, one per label.
			ArmorIndikator.Text = database.GetResourceCount("TroopArmor").Resource_Count.ToString();
			MeeleIndikator.Text = database.GetResourceCount("TroopMeele").Resource_Count.ToString();
			RangeIndikator.Text = database.GetResourceCount("TroopRange").Resource_Count.ToString();
			FootIndikator.Text = database.GetResourceCount("TroopFoot").Resource_Count.ToString();
			StrategyIndikator.Text = database.GetResourceCount("TroopTactic").Resource_Count.ToString();
			TroopIndikator.Text = database.GetResourceCount("Troop").Resource_Count.ToString();
		}
	}
}
