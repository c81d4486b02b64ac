/*
 * Global static slots holding a scale transform and a parameterless change callback, both null
 * until assigned.
 */
namespace cytevan.game.play
{
	using System.Windows;
    using System.Windows.Media;
    using System.Windows.Interop;

	public static class WinMainTransform
    {

        public static ChangedHandler Changed;
        public static ScaleTransform scale;

        public delegate void ChangedHandler();
    }

}
