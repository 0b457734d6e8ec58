/*
 * A clickable tile on MouseFreeBase that animates its border on hover, darkens its background
 * while pressed, then hands the click to DoClick and moves focus. UserControl_Loaded records the
 * starting background in baseColor; the press and release animations darken from it and return to
 * it. A press captures the mouse, and the release restores the colour and clicks only if the
 * pointer is still over the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.ComponentModel;

namespace VelneDor.Controls
{
    /// <summary>
    /// Interaction logic for MFMetro.xaml
    /// </summary>
    public partial class MFMetro : MouseFreeBase
    {
        /// <summary>
        /// XAML and bindings call GetValue and SetValue directly, so logic added to the wrapper
        /// property would be skipped. The registered name must match the wrapper's name.
        /// </summary>
        public static readonly DependencyProperty BottomDescriptionTextProperty =
            DependencyProperty.Register("BottomDescriptionText", typeof(string), typeof(MFMetro),
            new PropertyMetadata("Default Bottom Description"));
        public string BottomDescriptionText
        {
            get { return (string)GetValue(BottomDescriptionTextProperty); }
            set { SetValue(BottomDescriptionTextProperty, value); }
        }

        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register("ImageSource", typeof(string), typeof(MFMetro),
            new PropertyMetadata("../Images/InformationWhite.png"));
        public string ImageSource
        {
            get { return (string)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public static readonly DependencyProperty ImageMarginProperty =
            DependencyProperty.Register("ImageMargin", typeof(Thickness), typeof(MFMetro),
            new UIPropertyMetadata(new Thickness(5)));
        public Thickness ImageMargin
        {
            get { return (Thickness)GetValue(ImageMarginProperty); }
            set { SetValue(ImageMarginProperty, value); }
        }

        /// <summary>
        /// NaN is the value WPF uses for automatic sizing on Width.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.Register("ImageWidth", typeof(double), typeof(MFMetro),
            new PropertyMetadata(Double.NaN));
        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        /// <summary>
        /// Holds default(Color), all channels zero, until UserControl_Loaded fills it in.
        /// </summary>
        Color baseColor;

        public MFMetro()
        {
            InitializeComponent();
        }

        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            // Border color goes to white over 1/5 of a second on mouse entry
            ColorAnimation borderCA = new ColorAnimation((TheBorder.BorderBrush as SolidColorBrush).Color, Colors.White, new Duration(TimeSpan.FromSeconds(0.2)));
            // Brushes from XAML or resources can be frozen, and a frozen brush can't be animated,
            // so a new brush is made. Reading Color yields the current animated value, so a new
            // fade starts where the last one stopped. BorderBrush must be a SolidColorBrush, or
            // the cast gives null and the Color read throws.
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
            // Capture routes the matching release to the border even after the pointer has moved
            // off it.
            TheBorder.CaptureMouse();
            // Each RGB channel drops by 45 and alpha is forced opaque. For example, baseColor R
            // 100, G 30, B 0 gives 55, 0, 0: G clamps at 0 and B stays 0.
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

        private void Border_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Skips releases that follow no capture by Border_PreviewMouseDown.
            if (!TheBorder.IsMouseCaptured) return;

            TheBorder.ReleaseMouseCapture();

            // Color transitions over 0.05 seconds
            ColorAnimation borderCA = new ColorAnimation((TheBorder.Background as SolidColorBrush).Color, baseColor, new Duration(TimeSpan.FromSeconds(0.05)));

            TheBorder.Background = new SolidColorBrush((TheBorder.Background as SolidColorBrush).Color);
            TheBorder.Background.BeginAnimation(SolidColorBrush.ColorProperty, borderCA);

            // Dragging off before releasing restores the colour but cancels the click. Unlike
            // Button_Click, this path checks neither IsEnabled nor ButtonIsPrimary. If
            // ReturnToCommander is set but ScopedCommander.FromMe is false, focus is left
            // unchanged.
            if (IsMouseOver)
            {
                DoClick(e);

                if(ReturnToCommander && ScopedCommander.FromMe)
                {
                    SelnerelWPFUtils.FocusCommander();
                }
                else if(!ReturnToCommander)
                {
                    (sender as Border).Focus();
                    SelnerelWPFUtils.Tab();
                }
            }
        }

        public void Button_Click(object sender, RoutedEventArgs e)
        {
            // While disabled, DoClick is skipped but the focus step below still runs. Moving on
            // needs ButtonIsPrimary.
            if(IsEnabled) DoClick(e);

            if (ReturnToCommander && ScopedCommander.FromMe)
            {
                SelnerelWPFUtils.FocusCommander();
            }
            else if (ButtonIsPrimary && !ReturnToCommander)
            {
                // An MFButton sender focuses its inner TheButton. A sender that is not a UIElement
                // gets no focus, yet Tab still runs.
                if (sender is MFButton button) button.TheButton.Focus();
                else (sender as UIElement)?.Focus();
                SelnerelWPFUtils.Tab();
            }
        }

        // Transform byte value by the given change
        private byte ColorEdit(byte value, float change)
        {
            // A zero channel stays zero without going through Clamp. Otherwise, for example, 30 -
            // 45 = -15 clamps to 0.
            if (value == 0) return 0;
            else return Clamp(value + change, 0, 255);
        }

        // Clamp number between the given 'min' and 'max' value
        public byte Clamp(float start, float min, float max)
        {
            // The byte cast drops any fraction, so 54.9 becomes 54.
            if (start > max) return (byte)max;
            else if (start < min) return (byte)min;
            else return (byte)start;
        }

        /// <summary>
        /// baseColor is read once per load, so a background changed later is not seen, and the
        /// release animation returns to the loaded colour.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // store original color of control
            baseColor = (TheBorder.Background as SolidColorBrush).Color;

            if (AddToCommander) ScopedCommander.AddMF(this);
            else OnPropertyChanged("AddToCommander");
        }
    }
}
