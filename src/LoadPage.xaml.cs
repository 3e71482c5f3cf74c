using System;
using StrategyGame.GameEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
	public partial class LoadPage : ContentPage
	{
		public LoadPage ()
		{
			InitializeComponent ();
         
        }
        protected override async void OnAppearing()
        {
            await TestAnimation.RotateTo(360, 3000);
            
            var database = new ToDoDatabase();
            database.cleanDB();
            database.loadDB();
            database.loadBuildingDB();
            database.CharacterAdvantage();
            // Returning true keeps this timer firing every ten seconds for as long as the app
            // runs; no handle is kept to stop it. The enemy attacks two minutes after the last
            // attack, the first time two minutes into the game.
            GlobalSettings.LastAttack = DateTime.Now;
            Xamarin.Forms.Device.StartTimer(TimeSpan.FromSeconds(10), () =>
            {
                
                if (GlobalSettings.Pause == false)
                {
                    database.AddResourcesBasedonBuildings();
                    if (DateTime.Now - GlobalSettings.LastAttack >= TimeSpan.FromMinutes(2))
                    {
                        database.ExecuteAttackAsync();
                    }
                }

                return true;
            });
            await TestAnimation.RotateTo(360, 3000);
            // Reset so the spin starts from zero if this page appears again.
            TestAnimation.Rotation = 0;
            await Navigation.PopModalAsync();
            await Application.Current.MainPage.Navigation.PushModalAsync(new GameTabbedPage());
        }
        
        
    }
}
