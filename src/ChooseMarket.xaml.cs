using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class ChooseMarket : ContentPage
    {
        /// <summary>
        /// The Buy and Sell handlers leave the page and the game state unchanged.
        /// </summary>
        public ChooseMarket()
        {
            InitializeComponent();
        }

        void Buy(object sender, EventArgs e)
        {

        }

        void Sell(object sender, EventArgs e)
        {

        }
    }
}
