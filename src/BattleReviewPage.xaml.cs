using System;
using System.Collections.ObjectModel;

using Xamarin.Forms;
using StrategyGame.GameEngine;

using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    /// <summary>
    /// This page gives an overview of results of battle.
    /// </summary>
    public partial class BattleReviewPage : ContentPage
    {

        public ObservableCollection<Resources> Items { get; set; }

        ToDoDatabase database;

        /// <summary>
        /// Constructor for battle review page.
        /// Initializes component and timer.
        /// </summary>
        public BattleReviewPage()
        {
            InitializeComponent();
            database = new ToDoDatabase();

            // Returning true keeps the timer firing every second while this page is shown. It stops
            // when the page is left or closed and starts again when the page appears.
            this.StartTimerWhileShown(TimeSpan.FromSeconds(1), () => //Executed every second
            {
                RefreshList();
                return true; //Returns true if timer should continue, returns false if we wish to stop it.
            });
        }

        /// <summary>
        /// This method changes the entries of troops for fallen and damage inflicted
        /// with respect to what was registered in the database.
        /// </summary>
        public void RefreshList()
        {
            // Both labels are rebuilt on every tick from the stored counts, and they are only
            // filled once the first tick runs, one second after construction.
            DisplayDeaths.Text = database.GetResourceCount("FallenTroops").Resource_Count.ToString();
            DisplayDamage.Text = database.GetResourceCount("Damage").Resource_Count.ToString();

        }
    }
}
