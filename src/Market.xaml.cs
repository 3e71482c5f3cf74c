using StrategyGame.GameEngine;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class Market : ContentPage
    {
        ToDoDatabase database;
        public Market()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sells the chosen amount of wood for 5 salt per unit, or of stone for 10, as the preview
        /// shows. Any other resource in the picker changes nothing here. Does nothing until both
        /// pickers have a selection.
        /// </summary>
        private async void Button_Clicked(object sender, EventArgs e)
        {
            if (ChooseAmount.SelectedIndex < 0 || ResourcePicker.SelectedIndex < 0)
                return;

            string SelectedAmount = ChooseAmount.Items[ChooseAmount.SelectedIndex];
            string SelectedResource = ResourcePicker.Items[ResourcePicker.SelectedIndex];

            // Convert.ToInt32 throws FormatException when the picked item is not a plain integer,
            // so ChooseAmount must list only numbers.
            int Amount = Convert.ToInt32(SelectedAmount);


            database = new ToDoDatabase();

            Resources ResourceCount = new Resources();
            Resources SaltCount = new Resources();
            int CalculatedSalt = 0;

            // Resource names are compared exactly, case included, against the picker items; any
            // other text matches neither branch.
            if (SelectedResource == "Wood")
            {
                CalculatedSalt = 5;
                ResourceCount = database.GetResourceCount("Wood");
                SaltCount = database.GetResourceCount("Salt");
                // For ints, count + 1 > Amount is the same as count >= Amount, so the whole stock
                // may be sold. Example: 20 wood and an amount of 20 gives 21 > 20, so wood drops
                // to 0 and salt rises by 100.
                if (ResourceCount.Resource_Count + 1 > Amount)
                {
                    ResourceCount.Resource_Count = ResourceCount.Resource_Count - Amount;
                    SaltCount.Resource_Count = SaltCount.Resource_Count + Amount * CalculatedSalt;
                    database.SaveResource(ResourceCount);
                    database.SaveResource(SaltCount);
                    // Scaling to 2 and then back to 1, 500 ms each, gives a one-second pulse. The
                    // second animation starts only after the first one finishes.
                    await SellButton.ScaleTo(2, 500);


                    await SellButton.ScaleTo(1, 500);
                }
                else
                {
                    // This branch changes no counts; it only shows ConMan.
                    await Navigation.PushModalAsync(new ConMan());
                }


            }

            if (SelectedResource == "Stone")
            {
                CalculatedSalt = 10;
                ResourceCount = database.GetResourceCount("Stone");
                SaltCount = database.GetResourceCount("Salt");
                // The whole-stock rule here is the same as for wood. Example: 5 stone with an
                // amount of 5 leaves 0 stone.
                if (ResourceCount.Resource_Count + 1 > Amount)
                {
                    ResourceCount.Resource_Count = ResourceCount.Resource_Count - Amount;
                    // Stone is credited at 10 salt per unit here. Example: 20 stone gives 200 salt.
                    SaltCount.Resource_Count = SaltCount.Resource_Count + Amount * CalculatedSalt;
                    database.SaveResource(ResourceCount);
                    database.SaveResource(SaltCount);
                    await SellButton.ScaleTo(2, 500);


                    await SellButton.ScaleTo(1, 500);
                }
                else
                {
                    await Navigation.PushModalAsync(new ConMan());
                }


            }
        }

        /// <summary>
        /// Preview only: fills the labels without reading or writing the database. The rates per
        /// unit are wood 5, stone 10, coal 2, and 1 for wheat, iron, meat, wine and ironore.
        /// Example: 20 coal shows 40 salt. Bread has no case here, so its labels keep their old
        /// text. Does nothing until both pickers have a selection.
        /// </summary>
        private void ChooseAmount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ChooseAmount.SelectedIndex < 0 || ResourcePicker.SelectedIndex < 0)
                return;

            string ChoosenAmount = ChooseAmount.Items[ChooseAmount.SelectedIndex];
            string ResourcePick = ResourcePicker.Items[ResourcePicker.SelectedIndex];

            // Each matching branch multiplies the amount by its rate. ResourceLabel shows the
            // amount to sell, not the stock held.
            int AmountToSell = Convert.ToInt32(ChoosenAmount);
            int salt = 0;
            database = new ToDoDatabase();

            if (ResourcePick == "Wood")
            {
                salt = 5 * AmountToSell;

                SaltLabel.Text = salt.ToString();
                ResourceLabel.Text = AmountToSell.ToString();


            }
            if (ResourcePick == "Stone")
            {
                salt = 10 * AmountToSell;

                SaltLabel.Text = salt.ToString();
                ResourceLabel.Text = AmountToSell.ToString();

            }
            if (ResourcePick == "Wheat")
            {
                salt = 1 * AmountToSell;

                SaltLabel.Text = salt.ToString();
                ResourceLabel.Text = AmountToSell.ToString();

            }
            if (ResourcePick == "Iron")
            {
                salt = 1 * AmountToSell;

                SaltLabel.Text = salt.ToString();
                ResourceLabel.Text = AmountToSell.ToString();

            }
            if (ResourcePick == "Coal")
            {
                salt = 2 * AmountToSell;

                SaltLabel.Text = salt.ToString();
                ResourceLabel.Text = AmountToSell.ToString();

            }
            if (ResourcePick == "Meat")
            {
                salt = 1 * AmountToSell;

                SaltLabel.Text = salt.ToString();
                ResourceLabel.Text = AmountToSell.ToString();

            }
            if (ResourcePick == "Wine")
            {
                salt = 1 * AmountToSell;

                SaltLabel.Text = salt.ToString();
                ResourceLabel.Text = AmountToSell.ToString();

            }
            if (ResourcePick == "Ironore")
            {
                salt = 1 * AmountToSell;

                SaltLabel.Text = salt.ToString();
                ResourceLabel.Text = AmountToSell.ToString();

            }
        }

        /// <summary>
        /// The returned task is not awaited. This closes the market only when it is the top modal
        /// page.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        private void ResourcePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            string PickedResource = ResourcePicker.Items[ResourcePicker.SelectedIndex];


            if (PickedResource == "Wood")
            {




                // Both image views always get the same file, so both show the picked resource.
                DisplayResource.Source = "Wood_Log_1_R.png";
                DisplayResource1.Source = "Wood_Log_1_R.png";
                // Changing SelectedIndex raises ChooseAmount_SelectedIndexChanged, which refreshes
                // the preview. If the index is already 0, the event does not fire, so the preview
                // is refreshed at the end.
                ChooseAmount.SelectedIndex = 0;
                
            }
            if (PickedResource == "Stone")
            {




                DisplayResource.Source = "Stone_1_R.png";
                DisplayResource1.Source = "Stone_1_R.png";
                ChooseAmount.SelectedIndex = 0;

            }
            if (PickedResource == "Wheat")
            {




                DisplayResource.Source = "Icons_Layer_Effect_R.png";
                DisplayResource1.Source = "Icons_Layer_Effect_R.png";
                ChooseAmount.SelectedIndex = 0;

            }
            if (PickedResource == "Iron")
            {




                DisplayResource.Source = "Metal_1_Ingot_R.png";
                DisplayResource1.Source = "Metal_1_Ingot_R.png";
                ChooseAmount.SelectedIndex = 0;

            }
            if (PickedResource == "Bread")
            {



                DisplayResource.Source = "Bread_R.png";
                DisplayResource1.Source = "Bread_R.png";
                ChooseAmount.SelectedIndex = 0;

            }
            if (PickedResource == "Coal")
            {




                DisplayResource.Source = "Coal_R.png";
                DisplayResource1.Source = "Coal_R.png";
                ChooseAmount.SelectedIndex = 0;

            }
            if (PickedResource == "Wine")
            {



                DisplayResource.Source = "Liqueur_R.png";
                DisplayResource1.Source = "Liqueur_R.png";
                ChooseAmount.SelectedIndex = 0;

            }
            if (PickedResource == "Ironore")
            {




                DisplayResource.Source = "Metal_5_Ore_R.png";
                DisplayResource1.Source = "Metal_5_Ore_R.png";
                ChooseAmount.SelectedIndex = 0;

            }
            if (PickedResource == "Meat")
            {




                DisplayResource.Source = "Meat_R.png";
                DisplayResource1.Source = "Meat_R.png";
                ChooseAmount.SelectedIndex = 0;

            }
            // When SelectedIndex really changed, the preview runs twice, once from the event and
            // once here. The result is the same both times, since it only sets the labels.
            ChooseAmount_SelectedIndexChanged(sender, e);
        }
    }
}
