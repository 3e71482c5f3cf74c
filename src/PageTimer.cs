using System;
using Xamarin.Forms;

namespace StrategyGame
{
    /// <summary>
    /// A page's refresh timer that runs only while the page is shown: each appearance starts it,
    /// and it stops at its first tick after the page disappears, so a page that is left or closed
    /// stops querying the database.
    /// </summary>
    static class PageTimer
    {
        public static void StartTimerWhileShown(this Page page, TimeSpan interval, Func<bool> callback)
        {
            int shown = 0;
            page.Appearing += (sender, e) =>
            {
                int visit = ++shown;
                Device.StartTimer(interval, () => visit == shown && callback());
            };
            page.Disappearing += (sender, e) => shown++;
        }
    }
}
