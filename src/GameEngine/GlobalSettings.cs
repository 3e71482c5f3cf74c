/*
 * Holds game state as static mutable fields that pages read and write directly, with no instance
 * state. WeaponPicker reads Character and the polearm flags and writes TroopWeaponID.
 * trouserPicker reads Character and the armor flags and writes TroopTrouserID. WeaponUpgrader
 * reads both flag sets and toggles NeueWaffe, so a value set on one page is what the next page
 * sees.
 */
using System;
using Xamarin.Forms;

namespace StrategyGame.GameEngine
{
    class GlobalSettings
    {
        public static int DifficultyLevel = 1;

        /// <summary>
        /// Both timestamps take DateTime.Now when the class is first touched, not when the app
        /// starts.
        /// </summary>
        public static DateTime LastAttack = DateTime.Now;

        public static DateTime FirstAttack = DateTime.Now;

        /// <summary>
        /// WeaponPicker maps 1 to polearms, 2 to axes, 3 to blunt weapons, 4 to bows, 5 to spears
        /// and 6 to swords; other values match no branch.
        /// </summary>
        public static int Character = 1;


        public static bool PlayerWon = false;


        /// <summary>
        /// Each WeaponUpgrader polearm tap sets this true, and each refresh tick clears it while
        /// any unlock flag is true.
        /// </summary>
        public static bool NeueWaffe = false;


        /// <summary>
        /// The picker pages store the tapped row number, 1 to 7, in TroopWeaponID and
        /// TroopTrouserID; 0 is the value before any pick.
        /// </summary>
        public static int TroopHelmID=0;

        public static int TroopMainPlateID = 0;

        public static int TroopTrouserID = 0;

        public static int TroopFootwearID = 0;

        public static int TroopTacticalID = 0;

        public static int TroopExtraID = 0;

        public static int TroopWeaponID = 0;

        public static int TroopGloveID = 0;



        public static int TroopArmor = 0;

        public static int TroopMeele = 0;

        public static int TroopRange = 0;

        public static int TroopFoot = 0;

        public static int TroopTactic = 0;

       

        public static int P_TroopArmor = 0;

        public static int P_TroopMeele = 0;

        public static int P_TroopRange = 0;

        public static int P_TroopFoot = 0;

        public static int P_TroopTactic = 0;

        


        public static double ReducePerTick;

        public static int e_ReducePerTick;



        public static int TroopPrice = 0;

        public static int TroopAmount = 1;


        public static int ProtectedTroopArmor = 0;

        public static int ProtectedTroopMeele = 0;

        public static int ProtectedTroopRange = 0;

        public static int ProtectedTroopFoot = 0;

        public static int ProtectedTroopTactic = 0;

        public static int WinPonts = 0;
        public static int EnemyTroops = 0;


        public static bool EnemyHasLessThan0 = false;
        public static bool PlayerHasLessThan0Troops = false;



        public static double SiegeTroupCount = 0;
        public static double SiegePower = 0;

        //BuyPages
        public static bool AngriffWarnung = true;
        /// <summary>
        /// These flags act as an unlock chain: in WeaponUpgrader each set flag reveals the next
        /// tier's slot.
        /// </summary>
        public static bool PoleArms1isActive = false;
        public static bool PoleArms2isActive = false;
        public static bool PoleArms3isActive = false;
        public static bool PoleArms4isActive = false;
        public static bool PoleArms5isActive = false;

        public static bool AdvancedLeatherisActive = false;
        public static bool ChainisActive = false;
        public static bool ScaleArmorisActive = false;
        public static bool BandedisActive = false;
        public static bool IronisActive = false;
        public static bool GoldisActive = false;


        public static bool Pause = false;


        public static bool IsEnded = true;




        public GlobalSettings()
        {

        }
    }
}
