using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace cytevan.game.play
{
    // The pages' own buttons. Each one is the WPF control it names and keeps that control's look
    // (its default style key is inherited); the game attaches Click, IsEnabled, Visibility and
    // IsChecked to the pages' public fields.

    /// <summary>
    /// Plain page button (Back, Fly, Apply...).
    /// </summary>
    public class BButton : Button
    {
    }

    /// <summary>
    /// Toggle button: IsChecked holds the state.
    /// </summary>
    public class TButton : ToggleButton
    {
    }

    /// <summary>
    /// Button standing as an entry of a page menu; a Button, so StartupAuto can click it.
    /// </summary>
    public class ButtonAsMenuItem : Button
    {
    }

    /// <summary>
    /// Check box standing as an entry of a page menu.
    /// </summary>
    public class CheckBoxAsMenuItem : CheckBox
    {
    }
}
