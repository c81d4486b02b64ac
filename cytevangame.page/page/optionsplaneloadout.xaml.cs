/*
 * Options panel shown as a ContentControl whose constructor loads its XAML content, which must
 * happen before any element named in the markup is used.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using cytevan.game.play;
using cytevan.game;
using cytevan.GP;

namespace cytevan.game.page
{
    public partial class OptionsPlaneLoadout : ContentControl
    {
        public OptionsPlaneLoadout()
        {
            InitializeComponent();
        }

        private void tabLoadout_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
