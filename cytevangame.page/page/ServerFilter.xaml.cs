/*
 * Window code-behind that only loads its layout from XAML markup.
 */
using System.Windows;

namespace cytevan.game.page
{
	public partial class ServerFilter : System.Windows.Window
	{
		public ServerFilter()
		{
			InitializeComponent();
		}
	}
}
