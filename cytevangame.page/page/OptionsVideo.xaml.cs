/*
 * Code-behind for a content control whose layout comes from XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace cytevan.game.page
{
	public partial class OptionsVideo : System.Windows.Controls.ContentControl
	{
		public OptionsVideo()
		{
			InitializeComponent();
		}
	}
}
