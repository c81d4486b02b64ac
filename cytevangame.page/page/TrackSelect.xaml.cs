/*
 * WPF content control whose content and layout come entirely from its XAML; this class adds no
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using cytevan.game.play;
using cytevan.game;

namespace cytevan.game.page
{
    /// <summary>
    /// Interaction logic for TrackSelect.xaml
    /// </summary>
    public partial class TrackSelect : ContentControl
    {
        public TrackSelect()
        {
            // Builds the XAML-defined content; it must run before any named element is used.
            this.InitializeComponent();
        }
    }
}
