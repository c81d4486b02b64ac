/*
 * A content control whose constructor only loads its XAML-defined layout through
 * InitializeComponent and adds no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;
using cytevan.game.play;

namespace cytevan.game.page
{
    /// <summary>
    /// Interaction logic for AviPlayer.xaml
    /// </summary>
    public partial class AviPlayer : ContentControl
    {
        public AviPlayer()
        {
            InitializeComponent();
        }
    }
}
