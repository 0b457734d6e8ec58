/*
 * A clickable tile on MouseFreeBase that animates its border to a fixed hex colour on hover and
 * darkens its background while pressed. Its static constructor changes the default MFNumberMargin
 * for this type. UserControl_Loaded stores the starting background in baseColor, and a press
 * captures the mouse and darkens from it. MF_MouseUp then restores that colour and, if the pointer
 * is still over the border, runs Button_Click for the click and the focus step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace VelneDor.Controls
{
    /// <summary>
    /// Interaction logic for MFMetro2.xaml
    /// </summary>
    public partial class MFMetro2 : MouseFreeBase
    {
        public static readonly DependencyProperty BottomDescriptionTextProperty =
            DependencyProperty.Register("BottomDescriptionText", typeof(string), typeof(MFMetro2),
            new PropertyMetadata("Default Bottom Description"));
        public string BottomDescriptionText
        {
            get { return (string)GetValue(BottomDescriptionTextProperty); }
            set { SetValue(BottomDescriptionTextProperty, value); }
        }

        /// <summary>
        /// Stored as a string path, not as an ImageSource object.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register("ImageSource", typeof(string), typeof(MFMetro2),
            new PropertyMetadata("../Images/InformationWhite.png"));
        public string ImageSource
        {
            get { return (string)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public static readonly DependencyProperty ImageMarginProperty =
            DependencyProperty.Register("ImageMargin", typeof(Thickness), typeof(MFMetro2),
            new UIPropertyMetadata(new Thickness(5)));
        public Thickness ImageMargin
        {
            get { return (Thickness)GetValue(ImageMarginProperty); }
            set { SetValue(ImageMarginProperty, value); }
        }

        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.Register("ImageWidth", typeof(double), typeof(MFMetro2),
            new PropertyMetadata(Double.NaN));
        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        Color baseColor;

        /// <summary>
        /// OverrideMetadata changes the default only for MFMetro2 and types derived from it; other
        /// MouseFreeBase types keep theirs. A type's metadata can be overridden only once, which
        /// the static constructor's single run satisfies.
        /// </summary>
        static MFMetro2()
        {
            MouseFreeBase.MFNumberMarginProperty.OverrideMetadata(typeof(MFMetro2), new UIPropertyMetadata(new Thickness(0, 0, 5, 0)));
        }

        public MFMetro2()
        {
            InitializeComponent();
        }

        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            // Border color goes to light blue over 1/5 of a second on mouse entry
            ColorAnimation borderCA = new ColorAnimation((TheBorder.BorderBrush as SolidColorBrush).Color, (Color)ColorConverter.ConvertFromString("#FF9FD8FF"), new Duration(TimeSpan.FromSeconds(0.2)));
            // The hover colour is parsed from its hex string on every entry. The brush is replaced
            // because one from XAML or a resource can be frozen and so can't be animated. Its
            // starting Color is the current animated value, so entering mid-fade continues
            // smoothly.
            TheBorder.BorderBrush = new SolidColorBrush((TheBorder.BorderBrush as SolidColorBrush).Color);
            TheBorder.BorderBrush.BeginAnimation(SolidColorBrush.ColorProperty, borderCA);
        }

        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            // Border color goes to transparent over 1/5 of a second on mouse exit
            ColorAnimation borderCA = new ColorAnimation((TheBorder.BorderBrush as SolidColorBrush).Color, Colors.Transparent, new Duration(TimeSpan.FromSeconds(0.2)));
            TheBorder.BorderBrush = new SolidColorBrush((TheBorder.BorderBrush as SolidColorBrush).Color);
            TheBorder.BorderBrush.BeginAnimation(SolidColorBrush.ColorProperty, borderCA);
        }

        private void Border_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            TheBorder.CaptureMouse();
            // Lowers each RGB channel by 45 and sets alpha to 255. For example, baseColor 200,
            // 120, 40 gives 155, 75, 0, since 40 - 45 clamps to 0.
            Color c = new Color()
            {
                A = 255,
                B = ColorEdit(baseColor.B, -45),
                R = ColorEdit(baseColor.R, -45),
                G = ColorEdit(baseColor.G, -45)
            };
            ColorAnimation borderCA = new ColorAnimation((TheBorder.Background as SolidColorBrush).Color, c, new Duration(TimeSpan.FromSeconds(0.05)));
            TheBorder.Background = new SolidColorBrush((TheBorder.Background as SolidColorBrush).Color);
            TheBorder.Background.BeginAnimation(SolidColorBrush.ColorProperty, borderCA);
        }

        private byte ColorEdit(byte value, float change)
        {
            if (value == 0) return 0;
            else return Clamp(value + change, 0, 255);
        }

        // Clamp number between the given 'min' and 'max' value
        public byte Clamp(float start, float min, float max)
        {
            // Out-of-range values are pinned to min or max; in-range values lose their fraction in
            // the byte cast.
            if (start > max) return (byte)max;
            else if (start < min) return (byte)min;
            else return (byte)start;
        }

        /// <summary>
        /// baseColor is taken at load, so a background set later is not seen, and the release
        /// animation returns to this colour.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // store original color of control
            baseColor = (TheBorder.Background as SolidColorBrush).Color;

            if (AddToCommander) ScopedCommander.AddMF(this);
            else OnPropertyChanged("AddToCommander");
        }

        private void MF_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only a release after Border_PreviewMouseDown took capture is handled.
            if (!TheBorder.IsMouseCaptured) return;

            TheBorder.ReleaseMouseCapture();

            ColorAnimation borderCA = new ColorAnimation((TheBorder.Background as SolidColorBrush).Color, baseColor, new Duration(TimeSpan.FromSeconds(0.05)));
            TheBorder.Background = new SolidColorBrush((TheBorder.Background as SolidColorBrush).Color);
            TheBorder.Background.BeginAnimation(SolidColorBrush.ColorProperty, borderCA);

            // The colour is restored either way, but a release off the border cancels the click.
            // The MouseButtonEventArgs is passed on as the RoutedEventArgs.
            if (TheBorder.IsMouseOver) Button_Click(sender, e);
        }

        public void Button_Click(object sender, RoutedEventArgs e)
        {
            // DoClick runs without an IsEnabled check.
            DoClick(e);

            // Focus returns to the commander only when ReturnToCommander is set and
            // ScopedCommander.FromMe is true; if FromMe is false, nothing is focused. Tab moves on
            // only for a primary control that is not returning to the commander.
            if (ReturnToCommander && ScopedCommander.FromMe)
            {
                SelnerelWPFUtils.FocusCommander();
            }
            else if (ButtonIsPrimary && !ReturnToCommander)
            {
                if (sender is MFButton button) button.TheButton.Focus();
                else (sender as UIElement)?.Focus();
                SelnerelWPFUtils.Tab();
            }
        }
    }
}
