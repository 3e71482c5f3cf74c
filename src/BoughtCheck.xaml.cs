/*
 * Content page with compiled XAML and no code beyond loading its layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace StrategyGame
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BoughtCheck : ContentPage
	{
		public BoughtCheck ()
		{
			InitializeComponent ();
		}
	}
}
