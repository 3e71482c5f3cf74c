/*
 * Pops the top modal page 8.5 seconds after this page appears, each time OnAppearing runs.
 */
using StrategyGame.GameEngine;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    public partial class LostFightPage : ContentPage
    {
        public LostFightPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            await System.Threading.Tasks.Task.Delay(8500);
            await Navigation.PopModalAsync();
        }
    }
}
