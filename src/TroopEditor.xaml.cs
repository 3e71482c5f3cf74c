using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using StrategyGame.GameEngine;


namespace StrategyGame
{
    public partial class TroopEditor : ContentPage
    {
        /// <summary>
        /// Only the buy handler assigns this field, creating a new instance on every tap, and no
        /// other member reads it. It stays null until the first purchase attempt.
        /// </summary>
        ToDoDatabase database;

        /// <summary>
        /// Builds the page and starts the once-a-second stat refresh. No stats are computed before
        /// the first tick, so the labels show their XAML defaults for a second after the page
        /// appears.
        /// </summary>
        public TroopEditor()

        {
            // Creates the named XAML elements that RefreshList writes to, such as the indicator
            // labels and the slot images. They must exist before the first timer tick touches
            // them.
            InitializeComponent();
            // The callback returns true, so the timer keeps firing every second while the page is
            // shown. It stops while a picker or the game page covers it or it is closed, and
            // starts again when the page appears. This timer is the only caller of RefreshList
            // here, so selections made in the pickers reach the labels on the next tick.
            // Xamarin.Forms runs the callback on the UI thread, which allows the label and image
            // updates inside it.
            this.StartTimerWhileShown(TimeSpan.FromSeconds(1), () =>
            {
                RefreshList();
                return true;
            });
        }



        /// <summary>
        /// Rebuilds the stats from scratch on every call. All five counters start at zero, and the
        /// slots are added in a fixed order: main plate, helmet, trousers, footwear, then weapon.
        /// Every matching block writes the running totals to GlobalSettings and the labels, so the
        /// last matching block leaves the full sum. A slot whose ID is outside 1 to 7 (1 to 6 for
        /// weapons) adds nothing and keeps its previous image. If no slot matches at all, the
        /// labels and P_ fields keep whatever an earlier call wrote.
        /// </summary>
        void RefreshList()
        {
            // TR feeds P_TroopRange and RangeIndikator, and Trick feeds P_TroopTactic and
            // StrategyIndikator. Armor, Meele and Foot go to the fields and labels of the same
            // names.
            int TR = 0;
            int Armor = 0;
            int Meele = 0;
            int Trick = 0;
            int Foot = 0;

            // Plate ID 1 adds 1 armor, and IDs 2 to 7 each add 2 armor. No plate touches any other
            // stat, so after this slot Armor is 0, 1 or 2 and the rest are 0.
            if (GlobalSettings.TroopMainPlateID == 1)
            {
                Armor = Armor + 1;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 0;
                Trick = Trick + 0;
                // The totals are written inside each matching block, not once at the end. At this
                // point the GlobalSettings values hold only the plate, and later matching blocks
                // overwrite them with larger running sums.
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                // Each label shows the raw total over a fixed 10. Nothing clamps the value, so a
                // total below 0 or above 10 is shown exactly as computed.
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                // Image.Source takes a file name through Xamarin.Forms' implicit
                // string-to-ImageSource conversion. The file is resolved from the platform's image
                // resources, and each slot image changes only when its ID matches one of these
                // blocks.
                TroopMainPlate.Source = "Leather_02_R.png";
            }
            if (GlobalSettings.TroopMainPlateID == 2)
            {
                Armor = Armor + 2;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 0;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                // IDs 2 through 7 carry identical stats and differ only in the image they show. A
                // new plate with other numbers needs its own block before the helmet section.
                TroopMainPlate.Source = "Studded_02_R.png";
            }
            if (GlobalSettings.TroopMainPlateID == 3)
            {
                Armor = Armor + 2;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 0;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopMainPlate.Source = "Chain_02_R.png";
            }
            if (GlobalSettings.TroopMainPlateID == 4)
            {
                Armor = Armor + 2;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 0;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopMainPlate.Source = "Scale_02_R.png";
            }
            if (GlobalSettings.TroopMainPlateID == 5)
            {
                Armor = Armor + 2;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 0;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopMainPlate.Source = "Banded_02_R.png";
            }
            if (GlobalSettings.TroopMainPlateID == 6)
            {
                Armor = Armor + 2;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 0;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopMainPlate.Source = "Plate1_02_R.png";
            }
            if (GlobalSettings.TroopMainPlateID == 7)
            {
                Armor = Armor + 2;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 0;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopMainPlate.Source = "Plate2_02_R.png"; 
            }

            //Helmets
            if (GlobalSettings.TroopHelmID == 1)
            {
                // Helmet ID 1 adds 1 foot, and IDs 2 to 7 each add 2 foot. Helmets add no armor,
                // so Armor stays at what the plate gave.
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                // No plate adds foot, so Foot is 0 when this section starts and ends it at 0, 1 or
                // 2.
                Foot = Foot + 1;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                // Only the helmet image is replaced. The plate image set above stays as it is.
                TroopHelm.Source = "Leather_01_R.png";
            }
            if (GlobalSettings.TroopHelmID == 2)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 2;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopHelm.Source = "Studded_01_R.png";
            }
            if (GlobalSettings.TroopHelmID == 3)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 2;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopHelm.Source = "Chain_01_R.png";
            }
            if (GlobalSettings.TroopHelmID == 4)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 2;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopHelm.Source = "Scale_01_R.png";
            }
            if (GlobalSettings.TroopHelmID == 5)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 2;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                // ID 5 uses an image from a different file family than its neighbours, but its
                // stats match IDs 2 to 7.
                TroopHelm.Source = "ExtraHeadgear_02_R.png";
            }
            if (GlobalSettings.TroopHelmID == 6)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 2;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopHelm.Source = "Plate1_01_R.png";
            }
            if (GlobalSettings.TroopHelmID == 7)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 2;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopHelm.Source = "Plate2_01_R.png";
            }

            //trousers
            if (GlobalSettings.TroopTrouserID == 1)
            {
                // Trouser ID 1 adds 1 armor and 3 foot, ID 2 adds 2 armor and 2 foot, and IDs 3 to
                // 7 add 2 foot only. Trousers are the only slot besides the plate that raises
                // armor.
                Armor = Armor + 1;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 3;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopTrouser.Source = "Leather_03_R.png";
            }
            if (GlobalSettings.TroopTrouserID == 2)
            {
                // Combined with plate IDs 2 to 7 (2 armor), this gives Armor 4, the highest armor
                // any combination in this method reaches.
                Armor = Armor + 2;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 2;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopTrouser.Source = "Studded_03_R.png";
            }
            if (GlobalSettings.TroopTrouserID == 3)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                // Example: helmet 2 (Foot 2) plus trouser 3 (+2) leaves Foot at 4 when this block
                // writes its totals.
                Foot = Foot + 2;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopTrouser.Source = "Chain_03_R.png";
            }
            if (GlobalSettings.TroopTrouserID == 4)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 2;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopTrouser.Source = "Scale_03_R.png";
            }
            if (GlobalSettings.TroopTrouserID == 5)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 2;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopTrouser.Source = "Banded_03_R.png";
            }
            if (GlobalSettings.TroopTrouserID == 6)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 2;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopTrouser.Source = "Plate1_03_R.png";
            }
            if (GlobalSettings.TroopTrouserID == 7)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 2;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopTrouser.Source = "Plate2_03_R.png";
            }

            //Footwear
            if (GlobalSettings.TroopFootwearID == 1)
            {
                // Footwear ID 1 adds 2 foot, and IDs 2 to 7 each add 3 foot. Footwear changes no
                // other stat.
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 2;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopFootwear.Source = "Leather_06_R.png";
            }
            if (GlobalSettings.TroopFootwearID == 2)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                // Example: helmet 2 (2), trouser 1 (3) and footwear 2 (3) give Foot 8 before any
                // weapon is counted.
                Foot = Foot + 3;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopFootwear.Source = "Studded_06_R.png";
            }
            if (GlobalSettings.TroopFootwearID == 3)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 3;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopFootwear.Source = "Chain_06_R.png";
            }
            if (GlobalSettings.TroopFootwearID == 4)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 3;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopFootwear.Source = "Scale_06_R.png";
            }
            if (GlobalSettings.TroopFootwearID == 5)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 3;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopFootwear.Source = "Banded_06_R.png";
            }
            if (GlobalSettings.TroopFootwearID == 6)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 3;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                TroopFootwear.Source = "Plate1_06_R.png";
            }
            if (GlobalSettings.TroopFootwearID == 7)
            {
                Armor = Armor + 0;
                TR = TR + 0;
                Meele = Meele + 0;
                Foot = Foot + 3;
                Trick = Trick + 0;
                GlobalSettings.P_TroopArmor = Armor;
                GlobalSettings.P_TroopFoot = Foot;
                GlobalSettings.P_TroopMeele = Meele;
                GlobalSettings.P_TroopTactic = Trick;
                GlobalSettings.P_TroopRange = TR;
                ArmorIndikator.Text = Armor + "/10";
                ArmorIndikator.Text = Armor + "/10";
                RangeIndikator.Text = TR + "/10";
                MeeleIndikator.Text = Meele + "/10";
                FootIndikator.Text = Foot + "/10";
                StrategyIndikator.Text = Trick + "/10";
                // Footwear is the last slot counted without a condition. When Character is not 1,
                // the values written by the last matching block up to here are final.
                TroopFootwear.Source = "Plate2_06_R.png"; 
            }

            //WAEPON
            if (GlobalSettings.Character == 1)
            {
                // Weapons are counted only when GlobalSettings.Character is 1. With any other
                // value the weapon ID is ignored, and neither the stats nor the weapon image
                // change. Weapon ID 1 is the only weapon that raises foot; IDs 2 to 6 lower it by
                // 1 or 2 while adding range and melee.
                if (GlobalSettings.TroopWeaponID == 1)
                {
                    Armor = Armor + 0;
                    TR = TR + 0;
                    Meele = Meele + 1;
                    Foot = Foot + 1;
                    Trick = Trick + 0;
                    GlobalSettings.P_TroopArmor = Armor;
                    GlobalSettings.P_TroopFoot = Foot;
                    GlobalSettings.P_TroopMeele = Meele;
                    GlobalSettings.P_TroopTactic = Trick;
                    GlobalSettings.P_TroopRange = TR;
                    ArmorIndikator.Text = Armor + "/10";
                    ArmorIndikator.Text = Armor + "/10";
                    RangeIndikator.Text = TR + "/10";
                    MeeleIndikator.Text = Meele + "/10";
                    FootIndikator.Text = Foot + "/10";
                    StrategyIndikator.Text = Trick + "/10";
                    TroopWeapon.Source = "BluntWeapons_01_R.png";
                }
                if (GlobalSettings.TroopWeaponID == 2)
                {
                    Armor = Armor + 0;
                    TR = TR + 2;
                    Meele = Meele + 3;
                    // The added value is negative, so Foot can fall below zero. With no helmet,
                    // trouser or footwear ID matched, this block leaves Foot at -1 and the label
                    // reads "-1/10".
                    Foot = Foot + -1;
                    Trick = Trick + 0;
                    GlobalSettings.P_TroopArmor = Armor;
                    GlobalSettings.P_TroopFoot = Foot;
                    GlobalSettings.P_TroopMeele = Meele;
                    GlobalSettings.P_TroopTactic = Trick;
                    GlobalSettings.P_TroopRange = TR;
                    ArmorIndikator.Text = Armor + "/10";
                    ArmorIndikator.Text = Armor + "/10";
                    RangeIndikator.Text = TR + "/10";
                    MeeleIndikator.Text = Meele + "/10";
                    FootIndikator.Text = Foot + "/10";
                    StrategyIndikator.Text = Trick + "/10";
                    TroopWeapon.Source = "Polearms_05_R.png";
                }
                if (GlobalSettings.TroopWeaponID == 3)
                {
                    // Worked total: plate 2, helmet 1, trouser 1, footwear 2 and weapon 3 give
                    // Armor 2+1=3, Foot 1+3+3-2=5, Range 3, Meele 4 and Trick 0.
                    Armor = Armor + 0;
                    TR = TR + 3;
                    Meele = Meele + 4;
                    Foot = Foot + -2;
                    // Trick gains 0 in every block of this method. Whenever any slot matches, the
                    // strategy label reads "0/10" and P_TroopTactic is 0.
                    Trick = Trick + 0;
                    GlobalSettings.P_TroopArmor = Armor;
                    GlobalSettings.P_TroopFoot = Foot;
                    GlobalSettings.P_TroopMeele = Meele;
                    GlobalSettings.P_TroopTactic = Trick;
                    GlobalSettings.P_TroopRange = TR;
                    ArmorIndikator.Text = Armor + "/10";
                    ArmorIndikator.Text = Armor + "/10";
                    RangeIndikator.Text = TR + "/10";
                    MeeleIndikator.Text = Meele + "/10";
                    FootIndikator.Text = Foot + "/10";
                    StrategyIndikator.Text = Trick + "/10";
                    TroopWeapon.Source = "Polearms_01_R.png";
                }
                if (GlobalSettings.TroopWeaponID == 4)
                {
                    Armor = Armor + 0;
                    TR = TR + 3;
                    Meele = Meele + 5;
                    Foot = Foot + -2;
                    Trick = Trick + 0;
                    GlobalSettings.P_TroopArmor = Armor;
                    GlobalSettings.P_TroopFoot = Foot;
                    GlobalSettings.P_TroopMeele = Meele;
                    GlobalSettings.P_TroopTactic = Trick;
                    GlobalSettings.P_TroopRange = TR;
                    ArmorIndikator.Text = Armor + "/10";
                    ArmorIndikator.Text = Armor + "/10";
                    RangeIndikator.Text = TR + "/10";
                    MeeleIndikator.Text = Meele + "/10";
                    FootIndikator.Text = Foot + "/10";
                    StrategyIndikator.Text = Trick + "/10";
                    TroopWeapon.Source = "Polearms_04_R.png";
                }
                if (GlobalSettings.TroopWeaponID == 5)
                {
                    Armor = Armor + 0;
                    TR = TR + 3;
                    Meele = Meele + 6;
                    Foot = Foot + -2;
                    Trick = Trick + 0;
                    GlobalSettings.P_TroopArmor = Armor;
                    GlobalSettings.P_TroopFoot = Foot;
                    GlobalSettings.P_TroopMeele = Meele;
                    GlobalSettings.P_TroopTactic = Trick;
                    GlobalSettings.P_TroopRange = TR;
                    ArmorIndikator.Text = Armor + "/10";
                    ArmorIndikator.Text = Armor + "/10";
                    RangeIndikator.Text = TR + "/10";
                    MeeleIndikator.Text = Meele + "/10";
                    FootIndikator.Text = Foot + "/10";
                    StrategyIndikator.Text = Trick + "/10";
                    TroopWeapon.Source = "Polearms_02_R.png";
                }
                if (GlobalSettings.TroopWeaponID == 6)
                {
                    Armor = Armor + 0;
                    TR = TR + 4;
                    // Weapon 6 gives the highest melee (8) and range (4) of any weapon, with a
                    // smaller foot penalty than IDs 3 to 5. The highest possible Foot is 9: helmet
                    // 2, trouser 3, footwear 3 and weapon 1.
                    Meele = Meele + 8;
                    Foot = Foot + -1;
                    Trick = Trick + 0;
                    GlobalSettings.P_TroopArmor = Armor;
                    GlobalSettings.P_TroopFoot = Foot;
                    GlobalSettings.P_TroopMeele = Meele;
                    GlobalSettings.P_TroopTactic = Trick;
                    GlobalSettings.P_TroopRange = TR;
                    ArmorIndikator.Text = Armor + "/10";
                    ArmorIndikator.Text = Armor + "/10";
                    RangeIndikator.Text = TR + "/10";
                    MeeleIndikator.Text = Meele + "/10";
                    FootIndikator.Text = Foot + "/10";
                    StrategyIndikator.Text = Trick + "/10";
                    TroopWeapon.Source = "Polearms_03_R.png";
                }
            }

        }

        /// <summary>
        /// Opens the helmet picker as a modal page over this one. The returned task is not awaited,
        /// so the handler returns before the picker is shown.
        /// </summary>
        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new HelmetPicker());
        }

        private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            // Pushes the main plate picker modally without awaiting it. RefreshList reads
            // TroopMainPlateID for this slot.
            Navigation.PushModalAsync(new MainPlatePicker());

        }

        private void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            // Pushes the trouser picker modally without awaiting it. RefreshList reads
            // TroopTrouserID for this slot.
            Navigation.PushModalAsync(new trouserPicker());
        }

        private void TapGestureRecognizer_Tapped_4(object sender, EventArgs e)
        {
            // Pushes the footwear picker modally without awaiting it. RefreshList reads
            // TroopFootwearID for this slot.
            Navigation.PushModalAsync(new FootwearPicker());
        }

        private void TapGestureRecognizer_Tapped_5(object sender, EventArgs e)
        {
            // RefreshList reads no glove ID, so no glove choice appears in the stats, labels or
            // images computed on this page.
            Navigation.PushModalAsync(new GlovePicker());
        }

        private void TapGestureRecognizer_Tapped_6(object sender, EventArgs e)
        {
            // A weapon chosen here counts toward the stats only while GlobalSettings.Character is
            // 1, the condition RefreshList checks before reading TroopWeaponID.
            Navigation.PushModalAsync(new WeaponPicker());
        }

        private void TapGestureRecognizer_Tapped_7(object sender, EventArgs e)
        {
            // RefreshList reads no extra-item ID, so this choice does not change the stats or
            // images computed on this page.
            Navigation.PushModalAsync(new ExtraPicker());
        }

        private void TapGestureRecognizer_Tapped_8(object sender, EventArgs e)
        {
            // Price and amount come from GlobalSettings, where AmountOfTroops_SelectedIndexChanged
            // stores them. If that picker has not been used on this page, they hold whatever
            // values GlobalSettings already had.
            int Price = GlobalSettings.TroopPrice;
            int Amount = GlobalSettings.TroopAmount;
            // The database instance is created fresh for this purchase and reused for every read
            // and write below.
            database = new ToDoDatabase();
            // Coins must cover the price, or the not-enough-resources page opens and nothing is
            // saved.
            if (database.GetResourceCount("Coins").Resource_Count < Price)
            {
                // The push is not awaited. The return stops the handler before anything is read or
                // written, so stats, coins and troops stay unchanged.
                Navigation.PushModalAsync(new NotEnoughResourcesInfo());
                return;
            }
            Resources CoinTable = new Resources();
            Resources TroopTable = new Resources();
            Resources TroopRange = new Resources();
            Resources TroopArmor = new Resources();
            Resources TroopMeele = new Resources();
            Resources TroopFoot = new Resources();
            Resources TroopTactic = new Resources();

            // Each stat row is fetched by name, and its count is replaced rather than added to.
            // The new counts are the P_ totals from the most recent RefreshList pass, not values
            // recomputed here.
            TroopRange = database.GetResourceCount("TroopRange");
            TroopArmor = database.GetResourceCount("TroopArmor");
            TroopMeele = database.GetResourceCount("TroopMeele");
            TroopFoot = database.GetResourceCount("TroopFoot");
            TroopTactic = database.GetResourceCount("TroopTactic");

            TroopRange.Resource_Count = GlobalSettings.P_TroopRange;
            TroopArmor.Resource_Count = GlobalSettings.P_TroopArmor;
            TroopFoot.Resource_Count = GlobalSettings.P_TroopFoot;
            TroopTactic.Resource_Count = GlobalSettings.P_TroopTactic;
            TroopMeele.Resource_Count = GlobalSettings.P_TroopMeele;

            // The five stat rows are saved one by one before coins and troops change. Each
            // SaveResource call is a separate write, with no grouping between them.
            database.SaveResource(TroopMeele);
            database.SaveResource(TroopArmor);
            database.SaveResource(TroopRange);
            database.SaveResource(TroopFoot);
            database.SaveResource(TroopTactic);

            // Coins and troops are read-modify-write by name. Example: 120 coins and 3 troops,
            // buying 5 at price 50, leaves 70 coins and 8 troops. The check above keeps coins at
            // zero or above.
            CoinTable = database.GetResourceCount("Coins");
            // Coins are re-read here instead of reusing the row from the balance check, so the
            // deduction starts from the stored value after the stat saves.
            TroopTable = database.GetResourceCount("Troop");

            CoinTable.Resource_Count = CoinTable.Resource_Count - Price;
            TroopTable.Resource_Count = TroopTable.Resource_Count + Amount;

            database.SaveResource(CoinTable);
            database.SaveResource(TroopTable);

            // The Protected fields are filled from the TroopArmor, TroopFoot, TroopMeele,
            // TroopTactic and TroopRange fields. This page does not write those fields; the P_
            // values went to the database above.
            GlobalSettings.ProtectedTroopArmor = GlobalSettings.TroopArmor;
            GlobalSettings.ProtectedTroopFoot = GlobalSettings.TroopFoot;
            GlobalSettings.ProtectedTroopMeele = GlobalSettings.TroopMeele;
            GlobalSettings.ProtectedTroopTactic = GlobalSettings.TroopTactic;
            GlobalSettings.ProtectedTroopRange = GlobalSettings.TroopRange;

            // The game page is pushed modally over this page without being awaited. The troop
            // editor stays underneath on the modal stack.
            Navigation.PushModalAsync(new GameTabbedPage());
        }

        /// <summary>
        /// Reads the chosen entry's text as a whole number and charges 10 coins per troop. Choosing
        /// 7, for example, stores amount 7 and price 70 in GlobalSettings and shows "70" in
        /// CoinLabel.
        /// </summary>
        private void AmountOfTroops_SelectedIndexChanged(object sender, EventArgs e)
        {


            // The handler expects a real selection whose text is numeric. A SelectedIndex of -1
            // falls outside Items, and Convert.ToInt32 throws FormatException on text that is not
            // an integer.
            int Amount = Convert.ToInt32(AmountOfTroops.Items[AmountOfTroops.SelectedIndex]);
            // The price is computed only here. The buy handler trusts the stored value and does
            // not recompute it from the amount.
            int Price = 10 * Amount;
            GlobalSettings.TroopPrice = Price;
            GlobalSettings.TroopAmount = Amount;
            CoinLabel.Text = Price.ToString();
        }

        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            // Removes the topmost modal page without awaiting. The selections in GlobalSettings
            // and any purchase already saved are left as they are.
            Navigation.PopModalAsync();
        }
    }
}
