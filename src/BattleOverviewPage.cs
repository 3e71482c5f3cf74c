/*
 * Plays a timed battle animation on a modal page. It reads the troop totals and per-category stats
 * for the player and the enemy from the database, animates the two characters and the VS label,
 * and then counts both troop totals down in fixed steps. The constructor starts this sequence
 * without awaiting it and also starts a 15-second timer that pops the page, so the two run side by
 * side. Each step is paced by awaited VSLabel.ScaleTo calls, several of which scale to the value
 * it already has and so serve only as delays. The reduction amounts and the below-zero flags come
 * from GlobalSettings, which this page only reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using StrategyGame.GameEngine;

namespace StrategyGame
{
    public partial class BattleOverviewPage : ContentPage
    {
        public ObservableCollection<Resources> Items { get; set; }
        /// <summary>
        /// Created in the constructor; every count shown on the page is read through it by resource
        /// name.
        /// </summary>
        ToDoDatabase database;
        public BattleOverviewPage()
        {
            InitializeComponent();
            database = new ToDoDatabase();
            // List is async void, so this call returns at its first await and the animation keeps
            // running after the constructor ends.
            List();
            // Returning false makes the timer fire only once. The awaited animations add up to
            // about 12.95 seconds, so the countdown normally ends before the page closes at 15
            // seconds.
            Device.StartTimer(TimeSpan.FromSeconds(15), () =>
            {
                Navigation.PopModalAsync();
                return false;
            });
        }
        /// <summary>
        /// Each total is read from the database more than once here, and each read returns the
        /// value stored at that moment.
        /// </summary>
        public async void List()
        {
            PlayersTroopAmountLabel.Text = database.GetResourceCount("Troop").Resource_Count.ToString();
            EnemysTroopAmountLabel.Text = database.GetResourceCount("EnemyTroop").Resource_Count.ToString();
            B_PlayersTroopAmountLabel.Text = database.GetResourceCount("Troop").Resource_Count.ToString();
            B2_EnemysTroopAmountLabel.Text = database.GetResourceCount("EnemyTroop").Resource_Count.ToString();
            int StartPlayersTroops = database.GetResourceCount("Troop").Resource_Count;
            int StartEnemyTroops = database.GetResourceCount("EnemyTroop").Resource_Count;
            // The enemy step is a double, so EnemyTroopsLeft is a double and its label can show a
            // fraction. For example, 100 − 2.5 gives "97.5".
            double EnemyReducePerTick = GlobalSettings.e_ReducePerTick;
            var EnemyTroopsLeft = StartEnemyTroops - EnemyReducePerTick;
            int PlayerReducePerTick = Convert.ToInt32(GlobalSettings.ReducePerTick);
            var PlayersTroopsLeft = StartPlayersTroops - PlayerReducePerTick;

            // Slides the player in, then the enemy, one after the other, because each move is
            // awaited.
            await PlayersCharacter.TranslateTo(120, 0, 650, null);
            EnemysCharacter.IsVisible = true;
            await EnemysCharacter.TranslateTo(-120, 0, 650, null);
            VSLabel.Text = "VS";
            this.PlayersCharacter.IsVisible = false;
            this.EnemysCharacter.IsVisible = false;
            await VSLabel.RotateTo(360, 500);
            // This call is not awaited, so the shrink back to 1 on the next line starts at once.
            VSLabel.ScaleTo(3, 500);
            await VSLabel.ScaleTo(1, 200);
            TI2.IsVisible = true;
            TI1.IsVisible = true;
            B_PlayersTroopAmountLabel.IsVisible = true;
            B2_EnemysTroopAmountLabel.IsVisible = true;
            // The enemy sprite is hidden at this point. The 2.4-second move acts as the pause
            // while the troop totals are on screen, and the next line snaps the sprite back to
            // -120.
            await EnemysCharacter.TranslateTo(120, 0, 2400);
            await EnemysCharacter.TranslateTo(-120, 0, 50);
            TI1.IsVisible = false;
            TI2.IsVisible = false;
            B_PlayersTroopAmountLabel.IsVisible = false;
            B2_EnemysTroopAmountLabel.IsVisible = false;
            await VSLabel.ScaleTo(2, 650);
            TI1.IsVisible = false;
            TI2.IsVisible = false;
            PlayersCharacter.IsVisible = true;
            EnemysCharacter.IsVisible = true;
            // Neither move is awaited, so both characters slide at the same time. The scale of 2
            // is applied at once, not animated.
            PlayersCharacter.TranslateTo(120, -80, 900);
            PlayersCharacter.Scale = 2;
            EnemysCharacter.TranslateTo(-120, 80, 900);
            EnemysCharacter.Scale = 2;
            VSLabel.IsVisible = false;
            this.ArmorImage.IsVisible = true;
            this.MeeleImage.IsVisible = true;
            this.TacticImage.IsVisible = true;
            this.RangeImage.IsVisible = true;
            this.FootImage.IsVisible = true;
            this.Line_1.IsVisible = true;
            this.Line_2.IsVisible = true;
            this.ArmorIndikator.IsVisible = true;
            this.MeeleIndikator.IsVisible = true;
            this.RangeIndikator.IsVisible = true;
            this.FootIndikator.IsVisible = true;
            this.StrategyIndikator.IsVisible = true;
            this.E_ArmorIndikator.IsVisible = true;
            this.E_FootIndikator.IsVisible = true;
            this.E_MeeleIndikator.IsVisible = true;
            this.E_RangeIndikator.IsVisible = true;
            this.E_StrategyIndikator.IsVisible = true;
            // Fills the ten stat indicators from database entries that are named by side and
            // category.
            ArmorIndikator.Text = database.GetResourceCount("TroopArmor").Resource_Count.ToString();
            MeeleIndikator.Text = database.GetResourceCount("TroopMeele").Resource_Count.ToString();
            RangeIndikator.Text = database.GetResourceCount("TroopRange").Resource_Count.ToString();
            FootIndikator.Text = database.GetResourceCount("TroopFoot").Resource_Count.ToString();
            StrategyIndikator.Text = database.GetResourceCount("TroopTactic").Resource_Count.ToString();
            E_ArmorIndikator.Text = database.GetResourceCount("EnemyTroopArmor").Resource_Count.ToString();
            E_MeeleIndikator.Text = database.GetResourceCount("EnemyTroopMeele").Resource_Count.ToString();
            E_RangeIndikator.Text = database.GetResourceCount("EnemyTroopRange").Resource_Count.ToString();
            E_FootIndikator.Text = database.GetResourceCount("EnemyTroopFoot").Resource_Count.ToString();
            E_StrategyIndikator.Text = database.GetResourceCount("EnemyTroopTactic").Resource_Count.ToString();

            await VSLabel.ScaleTo(2, 650);
            this.TL1.IsVisible = true;
            this.TL2.IsVisible = true;
            this.PlayersTroopAmountLabel.IsVisible = true;
            this.EnemysTroopAmountLabel.IsVisible = true;

            // Holds the stat screen for about 3.95 seconds before the countdown begins.
            await VSLabel.ScaleTo(2, 3950);
            // While a side's flag is set, its label is held at "0" and stops counting down.
            if (!GlobalSettings.PlayerHasLessThan0Troops)
            {
                
                PlayersTroopAmountLabel.Text = PlayersTroopsLeft.ToString();
                
                  
                
            }
            if (GlobalSettings.PlayerHasLessThan0Troops)
            {
                PlayersTroopAmountLabel.Text = "0";
            }
            if (!GlobalSettings.EnemyHasLessThan0)
            {
               
               EnemysTroopAmountLabel.Text = EnemyTroopsLeft.ToString();
                
            }
           
            // Each later block is one countdown tick: a 650 ms wait, then one step off each total.
            // For example, a player who starts with 100 troops and has a step of 5 reads 95, 90,
            // 85, 80, 75 and finally 70.
            await VSLabel.ScaleTo(2, 650);

            if (!GlobalSettings.EnemyHasLessThan0)
            {
                EnemyTroopsLeft = EnemyTroopsLeft - EnemyReducePerTick;
                EnemysTroopAmountLabel.Text = EnemyTroopsLeft.ToString();
            }
            if (!GlobalSettings.PlayerHasLessThan0Troops)
            {
                PlayersTroopsLeft = PlayersTroopsLeft - PlayerReducePerTick;
                PlayersTroopAmountLabel.Text = PlayersTroopsLeft.ToString();
            }
                               
            if (GlobalSettings.PlayerHasLessThan0Troops)
            {
                PlayersTroopAmountLabel.Text = "0";
            }
            await VSLabel.ScaleTo(2, 650);
            if (!GlobalSettings.EnemyHasLessThan0)
            {
                EnemyTroopsLeft = EnemyTroopsLeft - EnemyReducePerTick;
                EnemysTroopAmountLabel.Text = EnemyTroopsLeft.ToString();
            }
            if (!GlobalSettings.PlayerHasLessThan0Troops)
            {
                PlayersTroopsLeft = PlayersTroopsLeft - PlayerReducePerTick;
                PlayersTroopAmountLabel.Text = PlayersTroopsLeft.ToString();
            }
               
            if (GlobalSettings.PlayerHasLessThan0Troops)
            {
                PlayersTroopAmountLabel.Text = "0";
            }

            await VSLabel.ScaleTo(2, 650);
            if (!GlobalSettings.EnemyHasLessThan0)
            {
                EnemyTroopsLeft = EnemyTroopsLeft - EnemyReducePerTick;
                EnemysTroopAmountLabel.Text = EnemyTroopsLeft.ToString();
            }
            if (!GlobalSettings.PlayerHasLessThan0Troops)
            {
                PlayersTroopsLeft = PlayersTroopsLeft - PlayerReducePerTick;
                PlayersTroopAmountLabel.Text = PlayersTroopsLeft.ToString();
            }
                              
            if (GlobalSettings.PlayerHasLessThan0Troops)
            {
                PlayersTroopAmountLabel.Text = "0";
            }

            await VSLabel.ScaleTo(2, 650);
            if (!GlobalSettings.EnemyHasLessThan0)
            {
                EnemyTroopsLeft = EnemyTroopsLeft - EnemyReducePerTick;
                EnemysTroopAmountLabel.Text = EnemyTroopsLeft.ToString();
            }

            if (!GlobalSettings.PlayerHasLessThan0Troops)
            {
                PlayersTroopsLeft = PlayersTroopsLeft - PlayerReducePerTick;
                PlayersTroopAmountLabel.Text = PlayersTroopsLeft.ToString();
            }
              

            if (GlobalSettings.PlayerHasLessThan0Troops)
            {
                PlayersTroopAmountLabel.Text = "0";
            }
            await VSLabel.ScaleTo(2, 650);

            // At the end, the enemy label is replaced by the count currently stored in the
            // database rather than by the local countdown value.
            if (!GlobalSettings.EnemyHasLessThan0)
            {
                EnemysTroopAmountLabel.Text = database.GetResourceCount("EnemyTroop").Resource_Count.ToString();
            }

            if (GlobalSettings.EnemyHasLessThan0)
            {
                EnemysTroopAmountLabel.Text = "0";
            }


            if (!GlobalSettings.PlayerHasLessThan0Troops)
            {
                PlayersTroopsLeft = PlayersTroopsLeft - PlayerReducePerTick;
                PlayersTroopAmountLabel.Text = PlayersTroopsLeft.ToString();
            }
             

            if (GlobalSettings.PlayerHasLessThan0Troops)
            {
                PlayersTroopAmountLabel.Text = "0";
            }

        }
    }
}
