using System;
using Xamarin.Forms;
using StrategyGame.GameEngine;
using System.Collections.ObjectModel;

namespace StrategyGame
{
	public partial class CastleOverview : ContentPage
	{

        ToDoDatabase database;
        public ObservableCollection<StrategyGame.GameEngine.Resources> Items { get; set; }
        public CastleOverview ()
		{
			InitializeComponent ();
            database = new ToDoDatabase();
            // Returning true reschedules the callback, so the four labels are reread from the
            // database once a second while the page is shown.
            this.StartTimerWhileShown(TimeSpan.FromSeconds(1), () =>
            {
                RefreshList();
                return true; // runs again, or false to stop
            });

        }

        private void RefreshList()
        {
            CitizenLabel1.Text = database.GetResourceCount("Citizen").Resource_Count.ToString();
            CoinCount.Text = database.GetResourceCount("Coins").Resource_Count.ToString();
            // Health is shown against a fixed maximum of 1000, whatever value is stored.
            HealthLabel.Text = database.GetResourceCount("CastleHealth").Resource_Count.ToString() + "/1000";
            TroopLabel.Text = database.GetResourceCount("Troop").Resource_Count.ToString();


        }
    }
}
