/*
 * WPF main window that also implements the Windows Forms IWin32Window interface, so it can serve
 * where Windows Forms calls expect an owner.
 */
using System;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Interop;

namespace cytevan.game.page
{
	/// <summary>
	/// Logique d'interaction pour WindowMain.xaml
	/// </summary>
	public partial class WindowMain : Window, System.Windows.Forms.IWin32Window
    {
		public WindowMain()
		{
			this.InitializeComponent();
		}

        #region IWin32Window Members

        public IntPtr Handle
        {
          // A new helper is made on each read; the handle is zero before the native window exists.
          get { return new System.Windows.Interop.WindowInteropHelper(this).Handle; }
        }

        #endregion
	}
}
