/*
 * A Label that animates its foreground from one color to another each time its content changes.
 * Three dependency properties hold the start color, the end color and the duration. Their change
 * callback writes the new value back as the current value and does not restart any animation. New
 * settings therefore only apply on the next content change, when OnContentChanged builds a fresh
 * brush and animation from the values at that moment.
 */
using System;

using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace cytevan.game.play
{
    //control based on media.animation
    public class MeltingLabel : Label
    {
        #region Property Define

        public Color MeltingFromColor
        {
            get { return (Color)this.GetValue(MeltingLabel.MeltingFromColorProperty); }
            set { this.SetValue(MeltingLabel.MeltingFromColorProperty, value); }
        }
        /// <summary>
        /// Both colors default to white, so with the defaults the animation runs from white to
        /// white and shows no visible change.
        /// </summary>
        public static DependencyProperty MeltingFromColorProperty = DependencyProperty.Register(
            "MeltingFromColor",
            typeof(Color),
            typeof(MeltingLabel),
            new FrameworkPropertyMetadata(Colors.White, new PropertyChangedCallback(OnPropertyChanged))
            );

        public Color MeltingToColor
        {
            get { return (Color)this.GetValue(MeltingLabel.MeltingToColorProperty); }
            set { this.SetValue(MeltingLabel.MeltingToColorProperty, value); }
        }
        public static DependencyProperty MeltingToColorProperty = DependencyProperty.Register(
            "MeltingToColor",
            typeof(Color),
            typeof(MeltingLabel),
            new FrameworkPropertyMetadata(Colors.White, new PropertyChangedCallback(OnPropertyChanged))
            );

        public TimeSpan MeltingTime
        {
            get { return (TimeSpan)this.GetValue(MeltingLabel.MeltingTimeProperty); }
            set { this.SetValue(MeltingLabel.MeltingTimeProperty, value); }
        }
        /// <summary>
        /// The default duration is zero, so unless it is set the color jumps straight to
        /// MeltingToColor.
        /// </summary>
        public static DependencyProperty MeltingTimeProperty = DependencyProperty.Register(
            "MeltingTime",
            typeof(TimeSpan),
            typeof(MeltingLabel),
            new FrameworkPropertyMetadata(TimeSpan.FromSeconds(0), new PropertyChangedCallback(OnPropertyChanged))
            );

        /// <summary>
        /// A single callback serves all three properties and picks the branch by comparing
        /// e.Property with each registered field.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            MeltingLabel label = (MeltingLabel)sender;
            if (e.Property == MeltingFromColorProperty)
            {
                label.SetCurrentValue(MeltingFromColorProperty, e.NewValue);
            }
            else if (e.Property == MeltingToColorProperty)
            {
                label.SetCurrentValue(MeltingToColorProperty, e.NewValue);
            }
            else if (e.Property == MeltingTimeProperty)
            {
                label.SetCurrentValue(MeltingTimeProperty, e.NewValue);
            }
        }
        #endregion

        #region Control Implementation
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);

            // The properties are read at this moment, so later changes affect only the next
            // animation.
            ColorAnimation animation = new ColorAnimation(
                MeltingFromColor,
                MeltingToColor,
                new Duration(MeltingTime)
                );

            // A fresh, unfrozen brush is needed because a frozen brush cannot be animated.
            // Replacing the brush also drops the animation running on the previous one.
            SolidColorBrush brush = new SolidColorBrush();
            brush.BeginAnimation(SolidColorBrush.ColorProperty, animation);
            // This sets Foreground locally, which overrides any value coming from a style.
            this.Foreground = brush;
        }
        #endregion
    }
}
