/*
 * Code-behind for several WPF views, mostly content controls plus two windows, each of which loads
 * its XAML in its constructor. MissBrief adds two behaviors: it relays image mouse-down events to
 * whatever handler outside code has assigned, and it opens hyperlink targets through the operating
 * system shell.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using cytevan.game;
using cytevan.game.play;
using cytevan.game.page;

namespace cytevan.game.page
{
	/// <summary>
	/// Interaction logic for MissBrief.xaml
	/// </summary>
    public partial class MissBrief
		: ContentControl
    {
        /// <summary>
        /// A public delegate field rather than an event, so any code can assign or replace it;
        /// while null, image clicks do nothing.
        /// </summary>
        public MouseButtonEventHandler ImageArmy_MouseDown;
        public MissBrief()
        {
            InitializeComponent();
        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The null check skips the call when no handler is set, and the original sender and
            // args are passed through unchanged.
            if (ImageArmy_MouseDown != null) ImageArmy_MouseDown(sender, e);
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Hands the link's absolute URI to the shell.
            System.Diagnostics.Process.Start(e.Uri.AbsoluteUri);
        }
    }

    public partial class Credits : ContentControl
    {
        public Credits()
        {
            InitializeComponent();
        }
    }

    public partial class ServerMissSelect : ContentControl
    {
        public ServerMissSelect()
        {
            InitializeComponent();
        }
    }

    public partial class Enter : ContentControl
    {
        public Enter()
        {
            InitializeComponent();
        }
    }

    public partial class PlaceSelectArmy : Window
    {
        public PlaceSelectArmy()
        {
            InitializeComponent();
        }
    }

    public partial class PlaceSelectPwd : Window
    {
        public PlaceSelectPwd()
        {
            InitializeComponent();
        }
    }

    public partial class TrackPlayer : ContentControl
    {
        public TrackPlayer()
        {
            InitializeComponent();
        }
    }

    public partial class OptionsNetwork : ContentControl
    {
        public OptionsNetwork()
        {
            InitializeComponent();
        }
    }

    public partial class SelectCampaign : ContentControl
    {
        /// <summary>
        /// This constructor, like the others above, only loads its XAML.
        /// </summary>
        public SelectCampaign()
        {
            InitializeComponent();
        }
    }
}
