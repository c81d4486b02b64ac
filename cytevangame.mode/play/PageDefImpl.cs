using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Controls;
using cytevan.game.world;
using cytevan.GP;
using cytevan.game;

namespace cytevan.game.play
{
	//##############################################################################
	/// <summary>
	/// Base page that binds a name to a WPF element and stores the last focused button by name
	/// through the game interface.
	/// </summary>
	public class PageDefImpl : PageInterface
	{
		private System.Windows.FrameworkElement _fe;
		public System.Windows.FrameworkElement FE { get { return _fe; } private set { _fe = value; } }

		private string _name;
		public string Name { get { return _name; } private set { _name = value; } }

		/// <summary>
		/// This is set only between enter and leave. Outside that window it is null, and LastFocus
		/// would fail.
		/// </summary>
		protected cytevan.game.IGame _play;

		//*************************************
		/// <summary>
		/// Returns last focused "serializable" Button ,
		///	to id it as last one on next page invoke.
		/// 
		/// Notes:
		/// 1. Button ( not IsFocusable! ) for mouse / keyboard is handled as begin for navigation through game UI here;
		///	2. any Button on menu / branching point must has Name,
		///		purpose for:
		///			a.					- page FrameworkElement identification
		///			b. LogicalTreeHelper	- button's sub-tree search on next page navigation
		/// </summary>
		public string LastFocus {
			// The focus memory lives in the game interface, keyed by this page, so it outlasts
			// leave and re-enter.
			get {
				return _play.gameInterface.PageGetLastFocus(this);
			}

			set {
				_play.gameInterface.PageSetLastFocus(this, value);
			}
		}

		//*************************************
		/// <summary>
		/// Checks recent Click sender or Keyboard focused element
		/// for <see cref="FE"/> logical tree possession and updates button focus memory
		/// 
		/// Common usage as first line on page buttons Click() handlers.
		/// </summary>
		public virtual void SetLastFocusFromFocused(object sender)
		{
			// The click sender takes priority over keyboard focus. Each one is stored only if the
			// name search from FE returns that same instance. This rules out unnamed elements and
			// elements from other trees.
			if(FE != null)
			{
				if(sender != null && sender is System.Windows.FrameworkElement)
				{
					String sRecentName = (sender as System.Windows.FrameworkElement).Name;

					if(!String.IsNullOrEmpty(sRecentName))
						if(LogicalTreeHelper.FindLogicalNode(FE, sRecentName) == sender) {
							LastFocus = sRecentName;
							return;
						}
				}

				// Falls back to the keyboard-focused element. This covers keyboard activation and
				// senders that did not match.
				IInputElement ie = Keyboard.FocusedElement;

				if(ie != null)
					if(ie is System.Windows.FrameworkElement)
					{
						String sFocusName = (ie as System.Windows.FrameworkElement).Name;

						if(!String.IsNullOrEmpty(sFocusName))
							// This is good because there is no "sub-focus" containers:
							// logical search root == ie
							if(LogicalTreeHelper.FindLogicalNode(FE, sFocusName) == ie)
								LastFocus = sFocusName;
					}
			}
		}

		//*************************************
		/// <summary>
		/// Focuses the element with the given name in <see cref="FE"/> logical tree.
		/// </summary>
		/// <param name="lastFocusButton">Name as unique identifier</param>
		public virtual void OnLastFocus(String lastFocusButton)
		{
			if(FE != null && !String.IsNullOrEmpty(lastFocusButton))
			{
				// An unknown name finds nothing, and focus stays where it is.
				Object o = LogicalTreeHelper.FindLogicalNode(FE, lastFocusButton);

				if(o != null)
					if(o is System.Windows.FrameworkElement)
						Utils.setFocus(o as System.Windows.FrameworkElement);
			}
		}

		/// <summary>
		/// Every entry path (push, pop, plain) only binds the game, and every exit path only
		/// unbinds it.
		/// </summary>
		virtual public void enterPush(cytevan.game.IGame play, PageInterface upPage, object arg)
		{
		                        _enter(play, arg);
		}

		virtual public void  leavePush(cytevan.game.IGame play, PageInterface newPage, object arg)
		{
		                        _leave(play, arg);
		}

		virtual public void enterPop(cytevan.game.IGame play, PageInterface prevPage, object arg)
		{
		                        _enter(play, arg);
		}

		virtual public void leavePop(cytevan.game.IGame play, PageInterface upPage, object arg)
		{
		                        _leave(play, arg);
		}

		virtual public void enter(cytevan.game.IGame play, PageInterface prevPage, object arg)
		{
		                        _enter(play, arg);
		}

		virtual public void leave(cytevan.game.IGame play, PageInterface newPage, object arg)
		{
		                        _leave(play, arg);
		}

		//*************************************		
		virtual public void _enter(cytevan.game.IGame play, object arg)
		{
			_play = play;
		}
		
		//*************************************
		virtual public void _leave(cytevan.game.IGame play, object arg)
		{
			_play = null;
		}

		//********************************************************************
		public PageDefImpl(String name, System.Windows.FrameworkElement fe)
		{
			Name = name;
			FE = fe;
		}
	}
}
