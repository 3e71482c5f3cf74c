/*
 * Tabbed container page whose only setup is the generated InitializeComponent call.
 */
using Xamarin.Forms;

namespace StrategyGame
{
	public partial class GameTabbedPage : TabbedPage
    {
		public GameTabbedPage()
		{
			InitializeComponent();
		}
	}
}
