/*
 * Code-behind for a content control that passes list item double-clicks on to a handler assigned
 * from outside.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace cytevan.game.page
{
	public partial class QuickMiss : System.Windows.Controls.ContentControl
	{
		public System.Windows.Input.MouseButtonEventHandler ItemMouseDoubleClick;

		public QuickMiss()
		{
			InitializeComponent();
		}

		private void ListBoxItem_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// With no handler assigned, the double-click is ignored.
			if (this.ItemMouseDoubleClick != null)
			{
				this.ItemMouseDoubleClick(sender, e);
			}
		}
	}
}
