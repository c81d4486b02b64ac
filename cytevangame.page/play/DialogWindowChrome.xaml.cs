/*
 * Loads a resource dictionary of window chrome and supplies the title-bar handler that lets the
 * user drag the templated window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace cytevan.game.play
{
    //文件位置和Window.xaml同层，从而确保xaml中的资源uri路径正常
    public partial class DialogWindowChrome : ResourceDictionary
    {
        public DialogWindowChrome()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The sender must sit inside a Window's control template. Its TemplatedParent is cast to
        /// Window, and DragMove needs the left button held down.
        /// </summary>
        void titleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            (((FrameworkElement)sender).TemplatedParent as Window).DragMove();
        }
    }
}
