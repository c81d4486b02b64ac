/*
 * Options window whose content comes entirely from its XAML markup, loaded in the constructor by
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using cytevan.game.play;
using cytevan.game;
using cytevan.GP;

namespace cytevan.game.page
{
    public partial class OptionsControlsSet : Window
    {
        public OptionsControlsSet()
        {
            InitializeComponent();
        }
    }
}
