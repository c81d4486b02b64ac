using System.Windows;
using System.Windows.Threading;
using System.Windows.Input;

namespace cytevan.game.play
{
    public static class Utils
    {
        /// <summary>
        /// Runs a nested frame until a Render-priority callback fires, so queued layout and render
        /// work is done before returning. Call on the UI thread.
        /// </summary>
        public static void forcePaintUI()
        {
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(
                DispatcherPriority.Render,
                new DispatcherOperationCallback(parameter =>
                {
                    frame.Continue = false;
                    return null;
                }),

                null);
            Dispatcher.PushFrame(frame);
        }

        public static void setFocus(FrameworkElement fe)
        {
            // Deferred to Render priority so the element is laid out before it receives focus.
            Dispatcher.CurrentDispatcher.BeginInvoke(
                DispatcherPriority.Render,
                new DispatcherOperationCallback(parameter =>
                {
                    FrameworkElement fe1 = parameter as FrameworkElement;
                    if (fe1.Focusable)
                    {
                        Keyboard.Focus(fe1);
                    }
                    else
                    {
                        Keyboard.Focus(fe1.GetLeafFocusableChild());     //find most near focusable child and focus it
                    }
                    return null;
                }),
                fe);
        }

    }
}
