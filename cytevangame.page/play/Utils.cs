/*
 * Dispatcher helpers for the UI thread: one forces queued rendering to run right away, one moves
 * keyboard focus after pending layout, and one finds the nearest usable descendant to focus.
 * forcePaintUI and setFocus both queue a callback at Render priority, so it runs only after work
 * of higher priority. setFocus falls back to GetLeafFocusableChild when the element itself cannot
 * take focus.
 */
using System.Windows;
using System.Windows.Threading;
using System.Windows.Input;

namespace cytevan.game.play
{
    public static class Utils
    {
        public static void forcePaintUI()
        {
            // The nested frame keeps processing dispatcher messages until its Continue flag is
            // cleared.
            var frame = new DispatcherFrame();
            // This callback sits at Render priority, so any work of higher priority queued before
            // it runs first. The callback then ends the nested loop.
            Dispatcher.CurrentDispatcher.BeginInvoke(
                DispatcherPriority.Render,
                new DispatcherOperationCallback(parameter =>
                {
                    frame.Continue = false;
                    return null;
                }),

                null);
            // This blocks the caller while still pumping messages, and it returns once the queued
            // callback has cleared frame.Continue.
            Dispatcher.PushFrame(frame);
        }

        public static void setFocus(FrameworkElement fe)
        {
            // Focusing is deferred so the element can be laid out first. fe is passed as the
            // callback parameter instead of being captured.
            Dispatcher.CurrentDispatcher.BeginInvoke(
                DispatcherPriority.Render,
                new DispatcherOperationCallback(parameter =>
                {
                    FrameworkElement target = parameter as FrameworkElement;
                    if (target.Focusable)
                    {
                        Keyboard.Focus(target);
                    }
                    else
                    {
                        // If no descendant qualifies, the search returns null and that null is
                        // passed to Keyboard.Focus.
                        Keyboard.Focus(target.GetLeafFocusableChild());     //find most near focusable child and focus it
                    }
                    return null;
                }),
                fe);
        }

        /// <summary>
        /// The focusable, visible and enabled element nearest to parent down its visual tree
        /// (breadth first), or null when there is none.
        /// </summary>
        public static IInputElement GetLeafFocusableChild(this DependencyObject parent)
        {
            var queue = new System.Collections.Generic.Queue<DependencyObject>();
            queue.Enqueue(parent);
            while (queue.Count > 0)
            {
                DependencyObject node = queue.Dequeue();
                // The child count is read again on each pass.
                for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(node); i++)
                {
                    DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(node, i);
                    UIElement ui = child as UIElement;
                    // The parent itself is never tested. A child that fails the test is still
                    // queued, so its whole subtree is searched.
                    if (ui != null && ui.Focusable && ui.IsVisible && ui.IsEnabled)
                        return ui;
                    queue.Enqueue(child);
                }
            }
            return null;
        }

    }
}
