/*
 * Content page whose code only loads its generated layout.
 */
using Xamarin.Forms;

namespace StrategyGame
{
	public partial class LogOverview : ContentPage
	{
		public LogOverview ()
		{
			InitializeComponent ();
		}
	}
}
