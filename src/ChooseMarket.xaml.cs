using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class ChooseMarket : ContentPage
    {
        /// <summary>
        /// Buy opens the market to buy at and Sell the one to sell at, each modally over this page.
        /// </summary>
        public ChooseMarket()
        {
            InitializeComponent();
        }

        void Buy(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new BuyMarket());
        }

        void Sell(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new Market());
        }
    }
}
