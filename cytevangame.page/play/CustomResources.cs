/*
 * Provides two ComponentResourceKeys tied to this class's assembly, so XAML can look up shared
 * styles by these names.
 */
using System.Windows;

namespace cytevan.game.play
{
    public class CustomResources
    {
        /// <summary>
        /// A new key is built on every read. Keys with the same type and id compare equal, so
        /// lookups still match.
        /// </summary>
        public static System.Windows.ComponentResourceKey ForegroundNormalKey { get { return new ComponentResourceKey(typeof(CustomResources), "ForegroundNormalKey"); } }
        public static System.Windows.ComponentResourceKey DialogWindowChromeKey { get { return new ComponentResourceKey(typeof(CustomResources), "DialogWindowChromeKey"); } }
    }
}
