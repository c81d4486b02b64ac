/*
 * A content control whose constructor only loads its XAML-defined layout through
 * InitializeComponent, with no further logic.
 */
using System.Windows.Controls;
using cytevan.game.play;

namespace cytevan.game.page
{
    /// <summary>
    /// Interaction logic for CampaignBattleFailure.xaml
    /// </summary>
    public partial class CampaignBattleFailure : ContentControl
    {
        public CampaignBattleFailure()
        {
            InitializeComponent();
        }
    }
}
