using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

using cytevan.game.world;
using cytevan.GP;

namespace cytevan.game.play
{
	/// <summary>
	/// Represents one automation step.
	/// Possible steps are in <seealso cref="STEPTYPE"/>.
	/// </summary>
	public class StartupAutoStep			
	{
		/// <summary>
		/// The step type decides how sId is read: a page name, a button name, or a mission file
		/// path.
		/// </summary>
		public enum STEPTYPE { OPEN_PAGE, CLICK_BUTTON, USE_FILE }

		public StartupAutoStep.STEPTYPE Type { get; private set; }

		public string sId { get; private set; }

		public Object Data { get; private set; }

		/// <summary>
		/// Create a startup step.
		/// </summary>
		/// <param name="Type">Step type.</param>
		/// <param name="sId">Page name if Type==<seealso cref="STEPTYPE.OPEN_PAGE"/>. Button name if Type==<seealso cref="STEPTYPE.CLICK_BUTTON"/>. Otherwise the mission file path to load and run.</param>
		/// <param name="Data">Reserved.</param>
		public StartupAutoStep(StartupAutoStep.STEPTYPE Type, string sId, Object Data = null)
		{
			this.Type = Type;
			this.sId = sId;
			this.Data = Data;
		}
	}

	/// <summary>
	/// Automate a number of mission browser actions.
	/// </summary>
	public class StartupAuto
	{
		/// <summary>
		/// Command-line switch that turns on startup automation.
		/// </summary>
		public const string sCmdLine = "-startupauto";

		/// <summary>
		/// The steps are consumed in order. The static state is shared by all pages.
		/// </summary>
		public static Queue<StartupAutoStep> aSteps = new Queue<StartupAutoStep>();

		public static bool bOn = false;


		/// <summary>
		/// Call Button.Click() after msDelay milliseconds.
		/// </summary>
		public static void ClickButtonDelayed(int msDelay, Button but)
		{
			// This is a one-shot timer. The handler stops it after the first tick, so the click
			// fires exactly once after msDelay. Input priority runs it with pending input.
			DispatcherTimer timer = null;

			timer = new DispatcherTimer(DispatcherPriority.Input);
			timer.Interval = TimeSpan.FromMilliseconds(msDelay);
			timer.Tick += new EventHandler(delegate(object sender, EventArgs e)
			{
				// Raising ClickEvent runs the button's Click handlers as if it had been clicked.
				but.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));				
				timer.Stop();
				timer = null;
			});

			timer.Start();
		}

		public delegate void dgAction();

		/// <summary>
		/// Same one-shot timer pattern as above, but it runs an arbitrary action on the UI thread.
		/// </summary>
		public static void ActionDelayed(int msDelay, dgAction Action)
		{
			DispatcherTimer timer = null;

			timer = new DispatcherTimer(DispatcherPriority.Input);
			timer.Interval = TimeSpan.FromMilliseconds(msDelay);
			timer.Tick += new EventHandler(delegate(object sender, EventArgs e)
			{
				Action.Invoke();
						
				timer.Stop();
				timer = null;
			});

			timer.Start();
		}

	}
}
