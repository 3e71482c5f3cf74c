/*
 * Loads the application's XAML resources and sets the start page as the root page; the three
 * lifecycle overrides do nothing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
    
    
    
    public partial class App : Application
    {
        public App ()
        {
            InitializeComponent();

            MainPage = new StartPage();
        }

        protected override void OnStart ()
        {
        }

        protected override void OnSleep ()
        {
        }

        protected override void OnResume ()
        {
        }
    }
}
