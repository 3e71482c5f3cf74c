/*
 * Checks battles through the hosted phone and the game's database, reading back stored counts and
 * GlobalSettings flags. The first test lets the timed game loop start an attack and follows the
 * pages it prints. The others call Attack, which zeroes the five enemy stats and runs
 * ExecuteAttackAsync directly on the loop, then compare the player's losses, win points and castle
 * damage with figures derived from the enemy size it returns.
 */
using System;
using StrategyGame.GameEngine;
using Xunit;

namespace StrategyGame.Tests
{
    public class BattleTests : GameTest
    {
        [Fact]
        public void GameLoopAttacksAndRecordsLossesAndDamage()
        {
            NewGame();
            Set("Troop", 3);
            // LastAttack is put three minutes back, and the test then waits up to 12 seconds for
            // the loop to reach CastleFightOverview.
            GlobalSettings.LastAttack = DateTime.Now.AddMinutes(-3);

            Until(() => Printed.Contains("== CastleFightOverview"), 12);
            string printed = Printed;
            Assert.True(printed.IndexOf("== AttackWarning") < printed.IndexOf("== BattleOverviewPage"));
            Assert.True(printed.IndexOf("== BattleOverviewPage") < printed.IndexOf("== CastleFightOverview"));
            Assert.Equal(0, Count("Troop"));
            Assert.Equal(3, Count("FallenTroops"));
            int health = Count("CastleHealth");
            Assert.InRange(health, 1, 999);
            // Health and Damage must add up to 1000: health 940, for example, requires Damage 60.
            Assert.Equal(1000 - health, Count("Damage"));
            Until(() => Shows("CastleHPLabel: " + health), 2);
        }

        /// <summary>Resolves one attack on Easy, as the game loop does, and returns the enemy's size.</summary>
        int Attack()
        {
            Set("EnemyTroopArmor", 0);
            Set("EnemyTroopMeele", 0);
            Set("EnemyTroopRange", 0);
            Set("EnemyTroopFoot", 0);
            Set("EnemyTroopTactic", 0);
            // Only the Task comes back from the loop, and the test then polls IsCompleted from its
            // own thread, so the loop stays free to finish the attack.
            var attack = Phone.Loop.Invoke(() => new ToDoDatabase().ExecuteAttackAsync());
            Until(() => attack.IsCompleted);
            Assert.True(attack.Result);
            return Count("EnemyTroop");
        }

        [Fact]
        public void LossesFallWithEachCategoryWon()
        {
            NewGame();
            GlobalSettings.AngriffWarnung = false;
            string[] stats = { "TroopArmor", "TroopMeele", "TroopRange", "TroopFoot", "TroopTactic" };
            // Indexed by categories won. With an enemy of 7 and 2 wins, the loss is 7 × 3 = 21,
            // leaving 979 troops. Convert.ToInt32 rounds halves to even, so 2.5 would give 2.
            double[] multiplier = { 5, 4, 3, 0.8, 0.6, 0.4 };
            for (int won = 0; won <= 5; won++)
            {
                for (int i = 0; i < 5; i++)
                    Set(stats[i], i < won ? 1 : 0);
                Set("Troop", 1000);
                int enemy = Attack();
                Assert.Equal(1000 - Convert.ToInt32(enemy * multiplier[won]), Count("Troop"));
                Assert.False(GlobalSettings.PlayerHasLessThan0Troops);
                Assert.Equal(won, GlobalSettings.WinPonts);
                Assert.InRange(Count("EnemyTroopMeele"), 1, 9);
                Assert.InRange(Count("EnemyTroopFoot"), 1, 9);
            }
        }

        [Fact]
        public void TroopsBelowOneAreStoredAsNoneAndAFallenCastleShowsTheLostPage()
        {
            NewGame();
            GlobalSettings.AngriffWarnung = false;
            Set("Troop", 2);
            Set("CastleHealth", 10);

            int enemy = Attack();

            Assert.True(GlobalSettings.PlayerHasLessThan0Troops);
            Assert.Equal(0, Count("Troop"));
            Assert.Equal(2, Count("FallenTroops"));
            // An enemy of 1 costs 5 troops against the 2 held, so siege = 1 - (2 - 5) = 4, health
            // ends at 10 - 40 = -30 and Damage is 40.
            double siege = enemy - (2 - enemy * 5);
            Assert.Equal(siege, GlobalSettings.SiegeTroupCount);
            Assert.Equal(10 - siege * 10, Count("CastleHealth"));
            Assert.Equal(siege * 10, Count("Damage"));
            Until(() => Top is LostFightPage);
        }
    }
}
