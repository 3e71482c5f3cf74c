using Xamarin.Forms;

namespace StrategyGame
{
    /// <summary>
    /// Application entry point. The start screen becomes the root page, and the lifecycle hooks are
    /// left empty.
    /// </summary>
    public class App : Application
    {
        public App()
        {
            // The root page of your application
            MainPage = new StrategyGame.StartPage();
        }

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
