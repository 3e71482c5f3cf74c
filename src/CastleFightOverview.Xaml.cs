/*
 * Plays a castle-versus-siege fight animation and closes the page after ten seconds by popping the
 * top modal page. The constructor creates the database, starts the animation sequence without
 * waiting for it, and schedules two one-shot timers. After one second, the labels are refreshed
 * with castle health, siege troop count and siege power. The animation runs on the UI thread and
 * awaits only some steps, so the unawaited ones play in parallel with the next.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using StrategyGame.GameEngine;

namespace StrategyGame
{
    public partial class CastleFightOverview : ContentPage
    {
        public ObservableCollection<Resources> Items { get; set; }
        ToDoDatabase database;


        public CastleFightOverview()
        {
            InitializeComponent();
            // This must be assigned before Animations runs, because Animations reads the castle
            // health from it at once.
            database = new ToDoDatabase();

            // Being async void, this returns at its first await, so the timers below start while
            // the animation is still playing.
            Animations();

            Device.StartTimer(TimeSpan.FromSeconds(10), () =>
            {
                this.Navigation.PopModalAsync();
                // Returning false stops the timer after this single tick.
                return false;
            });

            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                CastleHPLabel.Text = database.GetResourceCount("CastleHealth").Resource_Count.ToString();
                EnemysTroopAmountIndikator.Text = GlobalSettings.SiegeTroupCount.ToString();
                // SiegePowerIndikator is set only here, so it keeps its XAML text until this
                // one-second tick.
                SiegePowerIndikator.Text = GlobalSettings.SiegePower.ToString();
                return false;
            });
        }

        public async void Animations()
        {
            //Setting converted Resources to Label
            CastleHPLabel.Text = database.GetResourceCount("CastleHealth").Resource_Count.ToString();
            EnemysTroopAmountIndikator.Text = GlobalSettings.SiegeTroupCount.ToString();

            //Settingup Animations
            SiegeImage.IsVisible = true;
            CastleImage.IsVisible = true;

            //VS Label Animation
            VSLabel.ScaleTo(2, 250);
            await VSLabel.ScaleTo(1, 200);

            //Siege and Castle Image Animations
            SiegeImage.TranslateTo(-20, -20, 800);
            // Setting Scale directly jumps at once, while the translation animates over 800 ms.
            SiegeImage.Scale = 2;
            CastleImage.TranslateTo(20, 20, 800);
            CastleImage.Scale = 2;

            await VSLabel.ScaleTo(1, 200);
            await VSLabel.ScaleTo(5, 200);

            await VSLabel.RotateTo(360, 900);

            //Only helper Animations
            CastleImage.RotateTo(180, 200);
            SiegeImage.RotateTo(180, 200);
            await CastleImage.RotateTo(-180, 200);
            SiegeImage.RotateTo(-180, 200);
            await CastleImage.RotateTo(360, 200);
            SiegeImage.RotateTo(360, 200);

            await CastleImage.ScaleTo(4, 200);

            SiegeImage.ScaleTo(4, 200);
            VSLabel.ScaleTo(4, 200);
            await CastleImage.ScaleTo(2.8, 200);

            SiegeImage.ScaleTo(3.2, 200);
            VSLabel.ScaleTo(2.5, 200);

            VSLabel.IsVisible = false;

            //Animations
            CastleImage.TranslateTo(120, -55, 650);
            // Only the siege move is awaited; both moves last 650 ms, so they end together.
            await SiegeImage.TranslateTo(-115, -51, 650);

            CastleHPLabel.IsVisible = true;
            Line_1.IsVisible = true;
            Line_2.IsVisible = true;
            EnemyRestTroopIndikatorImage.IsVisible = true;
            EnemySiegePowerIndikatorImage.IsVisible = true;
            CastleHPLabel.IsVisible = true;
            SiegePowerIndikator.IsVisible = true;
            EnemysTroopAmountIndikator.IsVisible = true;

           // VSLabel is hidden by now, so this 4000 ms scale acts as a pause before the fight.
           await VSLabel.ScaleTo(1, 4000);

            //Fighting Animation
           await SiegeImage.ScaleTo(3.6, 600);
            CastleImage.ScaleTo(1, 300);
            await SiegeImage.ScaleTo(3.2, 250);
            CastleImage.ScaleTo(2.8, 250);
            await SiegeImage.ScaleTo(3.6, 600);
            CastleImage.ScaleTo(1, 300);
            await SiegeImage.ScaleTo(3.2, 250);
            CastleImage.ScaleTo(2.8, 250);
            await SiegeImage.ScaleTo(3.6, 600);
            CastleImage.ScaleTo(1, 600);
            await SiegeImage.ScaleTo(3.2, 250);
            CastleImage.ScaleTo(2.8, 250);
        }
    }
}
