/*
 * Content control with no logic of its own, only a constructor that loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using cytevan.game.play;

namespace cytevan.game.page
{
    /// <summary>
    /// Logique d'interaction pour TrainingMissSelect.xaml
    /// </summary>
    public partial class TrainingMissSelect : ContentControl
    {
        public TrainingMissSelect()
        {
            // Builds the markup-defined children of the control.
            this.InitializeComponent();
        }
    }
}
