/*
 * Code-behind for a window; InitializeComponent builds its XAML-defined content.
 */
using System.Windows;

namespace cytevan.game.page
{
	public partial class ServerDirectConnect : System.Windows.Window
	{
		public ServerDirectConnect()
		{
			InitializeComponent();
		}
	}
}
