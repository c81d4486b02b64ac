/*
 * Window that passes list item double-clicks on to whatever handler is assigned to its public
 * delegate field.
 */
using System.Windows;
using System.Windows.Input;

namespace cytevan.game.page
{
	public partial class SelectPlane : System.Windows.Window
	{
		public System.Windows.Input.MouseButtonEventHandler ItemMouseDoubleClick;

		public SelectPlane()
		{
			InitializeComponent();
		}

		private void ListBoxItem_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Skipped when no handler is set.
			if (this.ItemMouseDoubleClick != null)
			{
				this.ItemMouseDoubleClick(sender, e);
			}
		}
	}
}
