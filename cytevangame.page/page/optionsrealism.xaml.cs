/*
 * Options panel shown as a ContentControl; all of its content comes from XAML loaded in the
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;
using cytevan.game.play;
using cytevan.game;
using cytevan.GP;

namespace cytevan.game.page
{
    public partial class OptionsRealism : ContentControl
    {
        public OptionsRealism()
        {
            InitializeComponent();
        }
    }
}
