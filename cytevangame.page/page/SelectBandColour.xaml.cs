/*
 * Code-behind for a window whose content is defined in XAML.
 */
using System.Windows;

namespace cytevan.game.page
{
	public partial class SelectBandColour : System.Windows.Window
	{
		public SelectBandColour()
		{
			InitializeComponent();
		}
	}
}
