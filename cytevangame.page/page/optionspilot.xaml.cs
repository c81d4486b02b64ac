/*
 * Options panel shown as a ContentControl; its constructor only loads the content defined in its
 * XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using cytevan.game.play;
using cytevan.game;
using cytevan.GP;

namespace cytevan.game.page
{
    public partial class OptionsPilot : ContentControl
    {
        public OptionsPilot()
        {
            InitializeComponent();
        }
    }
}
