/*
 * WPF content control whose visual content is defined only in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using cytevan.game.play;

namespace cytevan.game.page
{
    /// <summary>
    /// Interaction logic for TrainingMissGame.xaml
    /// </summary>
    public partial class TrainingMissGame : ContentControl
    {
        public TrainingMissGame()
        {
            // Loads the compiled XAML so the content exists once construction finishes.
            this.InitializeComponent();
        }
    }
}
