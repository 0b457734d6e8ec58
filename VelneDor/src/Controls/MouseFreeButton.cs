/*
 * A WPF user control wraps an inner button, MFButton, and passes its text, content alignment and
 * font weight through as properties. It adds a brush dependency property whose default is a
 * vertical gradient, and re-raises the inner button's click as its own Click event. On load, each
 * instance registers itself with a shared commander, which the constructor fills from a global
 * while it is still null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace VelneDor.Controls
{
    /// <summary>
    /// Interaction logic for MouseFreeButton.xaml
    /// </summary>
    public partial class MouseFreeButton : UserControl 
    {
        /// <summary>
        /// Shared by every instance; assigning it before any control is built keeps the global from
        /// being used.
        /// </summary>
        public static TWCommander ScopedCommander;

        public MouseFreeButton()
        {
            if (ScopedCommander == null) ScopedCommander = SelnerelWPFGlobals.MainWindow_Commander;
            InitializeComponent();
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Dereferences the commander, so the constructor must have set it first.
            ScopedCommander.AddMFButton(this);
        }

        public string ButtonText
        {
            get { return MFButton.Content.ToString(); }
            set { MFButton.Content = value; }
        }


        /// <summary>
        /// HorizontalAlignment
        /// </summary>
        public HorizontalAlignment TextAlignment
        {
            get { return MFButton.HorizontalContentAlignment; }
            set { MFButton.HorizontalContentAlignment = value; }
        }

        public FontWeight ButtonFontWeight
        {
            get { return MFButton.FontWeight; }
            set { MFButton.FontWeight = value; }
        }

        /// <summary>
        /// The default is read once at registration, so all unset controls share one brush.
        /// </summary>
        public static readonly DependencyProperty MFOButtonBackgroundProperty =
            DependencyProperty.Register("MFOButtonBackground", typeof(Brush), typeof(MouseFreeButton),
  new UIPropertyMetadata(ButtonDefaultColor));
        public Brush MFOButtonBackground
        {
            get { return (Brush)GetValue(MFOButtonBackgroundProperty); }
            set { SetValue(MFOButtonBackgroundProperty, value); }
        }
        /// <summary>
        /// Builds a new brush on each read, with the top and bottom halves meeting in a sharp
        /// change at 0.5.
        /// </summary>
        public static LinearGradientBrush ButtonDefaultColor { get => new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(0, 1), GradientStops = { new GradientStop((Color)ColorConverter.ConvertFromString("#FFF3F3F3"), 0), new GradientStop((Color)ColorConverter.ConvertFromString("#FFEBEBEB"), 0.5), new GradientStop((Color)ColorConverter.ConvertFromString("#FFDDDDDD"), 0.5), new GradientStop((Color)ColorConverter.ConvertFromString("#FFCDCDCD"), 1) } }; }

        public event RoutedEventHandler Click;

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The sender is this control rather than the inner button, and the same event args are
            // passed on.
            Click?.Invoke(this, e);
        }
    }
}
