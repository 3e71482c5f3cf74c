using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using StrategyGame.GameEngine;

namespace StrategyGame
{
    public partial class BuyMarket : ContentPage
    {
        ToDoDatabase database;

        public BuyMarket()
        {
            InitializeComponent();         
        }

        /// <summary>
        /// The five branches are identical except for the resource name, and only the one matching
        /// the selected text runs; text matching none of them does nothing once the database is
        /// created.
        /// </summary>
        async void Button_Clicked(object sender, EventArgs e)
        {
            // Returns silently while either picker has no selection (index -1), so the button does
            // nothing until both are chosen.
            if (ChooseAmount.SelectedIndex < 0 || ResourcePicker.SelectedIndex < 0)
                return;

            string option = ChooseAmount.Items[ChooseAmount.SelectedIndex];
            string item = ResourcePicker.Items[ResourcePicker.SelectedIndex];

            // The amount is the picker's item text parsed as a number, e.g. "5" gives 5 units.
            int amount = Convert.ToInt32(option);

            database = new ToDoDatabase();
            
            if (item == "Wood")
            {
                // Per-unit price in salt; buying 5 units needs the Salt count to exceed 50.
                int salt_cost = 10;

                Resources currentResource = new Resources();
                Resources saltResource = new Resources();
                currentResource = database.GetResourceCount("Wood");
                saltResource = database.GetResourceCount("Salt");

                // The test is strict: with a Salt count of exactly 50, buying 5 units is refused,
                // while 51 succeeds and leaves 1.
                if (saltResource.Resource_Count > salt_cost * amount)
                {
                    // Both counts change in memory before either save, and the resource record is
                    // written before the Salt record.
                    currentResource.Resource_Count += amount;
                    saltResource.Resource_Count -= amount * salt_cost;
                    database.SaveResource(currentResource);
                    database.SaveResource(saltResource);

                    // Grows the button to twice its size over 500 ms and then shrinks it back,
                    // awaiting each step, so the pulse of about one second confirms the purchase.
                    await SellButton.ScaleTo(2, 500);
                    await SellButton.ScaleTo(1, 500);
                }
                else
                {
                    // Opens NotEnoughResourcesInfo over this page; on this path no count is
                    // changed or saved.
                    await Navigation.PushModalAsync(new NotEnoughResourcesInfo());
                }
               

            }

            // Same steps as the Wood branch, reading and saving the Stone record.
            if (item == "Stone")
            {
                int salt_cost = 10;

                Resources currentResource = new Resources();
                Resources saltResource = new Resources();
                currentResource = database.GetResourceCount("Stone");
                saltResource = database.GetResourceCount("Salt");

                if (saltResource.Resource_Count > salt_cost * amount)
                {
                    currentResource.Resource_Count += amount;
                    saltResource.Resource_Count -= amount * salt_cost;
                    database.SaveResource(currentResource);
                    database.SaveResource(saltResource);

                    await SellButton.ScaleTo(2, 500);
                    await SellButton.ScaleTo(1, 500);
                }
                else
                {
                    await Navigation.PushModalAsync(new NotEnoughResourcesInfo());
                }

                
            }

            // Same steps as the Wood branch, reading and saving the Wheat record.
            if (item == "Wheat")
            {
                int salt_cost = 10;

                Resources currentResource = new Resources();
                Resources saltResource = new Resources();
                currentResource = database.GetResourceCount("Wheat");
                saltResource = database.GetResourceCount("Salt");

                if (saltResource.Resource_Count > salt_cost * amount)
                {
                    currentResource.Resource_Count += amount;
                    saltResource.Resource_Count -= amount * salt_cost;
                    database.SaveResource(currentResource);
                    database.SaveResource(saltResource);

                    await SellButton.ScaleTo(2, 500);
                    await SellButton.ScaleTo(1, 500);
                }
                else
                {
                    await Navigation.PushModalAsync(new NotEnoughResourcesInfo());
                }

            }

            // Same steps as the Wood branch, reading and saving the Spices record.
            if (item == "Spices")
            {
                int salt_cost = 10;

                Resources currentResource = new Resources();
                Resources saltResource = new Resources();
                currentResource = database.GetResourceCount("Spices");
                saltResource = database.GetResourceCount("Salt");

                if (saltResource.Resource_Count > salt_cost * amount)
                {
                    currentResource.Resource_Count += amount;
                    saltResource.Resource_Count -= amount * salt_cost;
                    database.SaveResource(currentResource);
                    database.SaveResource(saltResource);

                    await SellButton.ScaleTo(2, 500);
                    await SellButton.ScaleTo(1, 500);
                }
                else
                {
                    await Navigation.PushModalAsync(new NotEnoughResourcesInfo());
                }

            }

            // Same steps as the Wood branch, reading and saving the Iron record.
            if (item == "Iron")
            {
                int salt_cost = 10;

                Resources currentResource = new Resources();
                Resources saltResource = new Resources();
                currentResource = database.GetResourceCount("Iron");
                saltResource = database.GetResourceCount("Salt");

                if (saltResource.Resource_Count > salt_cost * amount)
                {
                    currentResource.Resource_Count += amount;
                    saltResource.Resource_Count -= amount * salt_cost;
                    database.SaveResource(currentResource);
                    database.SaveResource(saltResource);

                    await SellButton.ScaleTo(2, 500);
                    await SellButton.ScaleTo(1, 500);
                }
                else
                {
                    await Navigation.PushModalAsync(new NotEnoughResourcesInfo());
                }

            }
        }

        /// <summary>
        /// Previews the trade without touching saved counts: SaltLabel shows 10 times the amount
        /// and ResourceLabel the amount, e.g. an amount of 3 shows 30 salt for 3 units.
        /// </summary>
        void ChooseAmount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns while either picker is still unset, leaving the labels as they were.
            if (ChooseAmount.SelectedIndex < 0 || ResourcePicker.SelectedIndex < 0)
                return;

            string option = ChooseAmount.Items[ChooseAmount.SelectedIndex];
            string item = ResourcePicker.Items[ResourcePicker.SelectedIndex];

            int amount = Convert.ToInt32(option);
            int cost=0;

            database = new ToDoDatabase();

            // Every resource has the same price, so each branch writes the same two labels; a name
            // matching no branch leaves them unchanged.
            if (item == "Wood")
            {
                cost = 10 * amount;
                SaltLabel.Text = cost.ToString();
                ResourceLabel.Text = amount.ToString();
            }

            if (item == "Spices")
            {
                cost = 10 * amount;
                SaltLabel.Text = cost.ToString();
                ResourceLabel.Text = amount.ToString();
            }

            if (item == "Wheat")
            {
                cost = 10 * amount;
                SaltLabel.Text = cost.ToString();
                ResourceLabel.Text = amount.ToString();
            }

            if (item == "Iron")
            {
                cost = 10 * amount;
                SaltLabel.Text = cost.ToString();
                ResourceLabel.Text = amount.ToString();
            }

            if (item == "Stone")
            {
                cost = 10 * amount;
                SaltLabel.Text = cost.ToString();
                ResourceLabel.Text = amount.ToString();
            }
        }

        /// <summary>
        /// Closes this page, which is pushed modally, and returns to the page beneath it.
        /// </summary>
        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        /// <summary>
        /// Shows the chosen resource's image in both DisplayResource images and sets ChooseAmount
        /// back to its first entry. When that changes the index, ChooseAmount_SelectedIndexChanged
        /// refreshes the price labels.
        /// </summary>
        void ResourcePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            string option = ResourcePicker.Items[ResourcePicker.SelectedIndex];

            if (option == "Wood")
            {
                DisplayResource.Source = "Wood_Log_1_R.png";
                DisplayResource1.Source = "Wood_Log_1_R.png";
                ChooseAmount.SelectedIndex = 0;
            }

            if (option == "Spices")
            {
                DisplayResource.Source = "Spices_R.png";
                DisplayResource1.Source = "Spices_R.png";
                ChooseAmount.SelectedIndex = 0;
            }

            if (option == "Iron")
            {
                DisplayResource.Source = "Metal_1_Ingot_R.png";
                DisplayResource1.Source = "Metal_1_Ingot_R.png";
                ChooseAmount.SelectedIndex = 0;
            }

            if (option == "Stone")
            {
                DisplayResource.Source = "Stone_1_R.png";
                DisplayResource1.Source = "Stone_1_R.png";
                ChooseAmount.SelectedIndex = 0;
            }

            if (option == "Wheat")
            {
                DisplayResource.Source = "Icons_Layer_Effect_R.png";
                DisplayResource1.Source = "Icons_Layer_Effect_R.png";
                ChooseAmount.SelectedIndex = 0;
            }
        }

        private void RefreshList()
        {
        }
    }
}
