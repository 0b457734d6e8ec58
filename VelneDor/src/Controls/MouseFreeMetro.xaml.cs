/*
 * A gradient tile button that animates its two-stop vertical background between idle, hover and
 * pressed colors, and re-raises its inner button's click as its own Click event. The constructor
 * reads the idle colors from the brush defined in markup. On Loaded, the control sizes its title,
 * derives the hover and pressed colors from the idle pair, and registers itself with a commander
 * shared by every instance. The mouse handlers then animate both gradient stops from whatever
 * color they currently hold toward the target pair.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;

namespace VelneDor.Controls
{
    public partial class MouseFreeMetro : UserControl
    {
        /// <summary>
        /// Set on the first enter and cleared on leave, so repeated enter events do not restart the
        /// hover animation.
        /// </summary>
        private bool bMouseOver = false;
        private bool hideDescAndPic = false;
        private bool hidePic = false;
        /// <summary>
        /// Static, so one commander is shared by all tiles; it is filled from the main window's
        /// commander only when it is still null.
        /// </summary>
        public static TWCommander ScopedCommander;
        public Color IdleT;
        public Color IdleB;

        public Color MouseOverT;
        public Color MouseOverB;

        public Color MouseDownT;
        public Color MouseDownB;
        public string sVar1;
        public int iVar1;

        /// <summary>
        /// InitializeComponent must run before the brush is read, because MyButton exists only
        /// after it. The markup brush must be a LinearGradientBrush with at least two stops, or the
        /// reads below fail.
        /// </summary>
        public MouseFreeMetro()
        {
            if (ScopedCommander == null) ScopedCommander = SelnerelWPFGlobals.MainWindow_Commander;
            CommanderAdd = true;
            InitializeComponent();
            LinearGradientBrush idleBrush = MyButton.Background as LinearGradientBrush;
            this.IdleT = idleBrush.GradientStops[0].Color;
            this.IdleB = idleBrush.GradientStops[1].Color;
        }

        public string Title { get { return MetroTitle.Text; } set { MetroTitle.Text = value; } }

        public string Caption { get { return Description.Content.ToString(); } set { Description.Content = value; } }

        public ImageSource ImageSource { get { return MetroPic.Source; } set { MetroPic.Source = value; } }

        public bool Enabled
        {
            get { return MyButton.IsEnabled; }
            // Setting this replaces the whole brush rather than recoloring it. Enabled uses the
            // stored idle pair and disabled uses DarkGray to Gray, in both cases from top (0,0) to
            // bottom (0,1).
            set
            {
                MyButton.IsEnabled = value;
                if (MyButton.IsEnabled)
                    MyButton.Background = new LinearGradientBrush(IdleT, IdleB, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
                else
                    MyButton.Background = new LinearGradientBrush(Colors.DarkGray, Colors.Gray, new System.Windows.Point(0, 0), new System.Windows.Point(0, 1));
            }
        }

        public Color BG1
        {
            get { return this.IdleT; }
            // The stored idle color is always updated, but the visible stop changes only while
            // enabled. Hover and pressed colors are derived from it only on Loaded, so changing it
            // later does not shift them.
            set
            {
                IdleT = value;
                if (Enabled) (MyButton.Background as LinearGradientBrush).GradientStops[0].Color = IdleT;
            }
        }

        public Color BG2
        {
            get { return this.IdleB; }
            set
            {
                IdleB = value;
                if (Enabled) (MyButton.Background as LinearGradientBrush).GradientStops[1].Color = IdleB;
            }
        }



        public event RoutedEventHandler Click;



        /// <summary>
        /// Re-raised with this control as sender, so subscribers see the tile and not the inner
        /// button. Nothing happens when there are no subscribers.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }
        /// <summary>
        /// With Width 200, a picture 48 wide and a right margin of 5, the title gets 200 - 48 - 5*4
        /// = 132.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.MetroTitle.Width = this.Width - this.MetroPic.Width - this.MetroPic.Margin.Right * 4;
            SetColorsAndAnimations();
            // Callers can set CommanderAdd to false after construction and before Loaded to keep
            // this tile from being registered.
            if (CommanderAdd)
                ScopedCommander.AddMetro(this);
        }
        public bool CommanderAdd { get; set; }
        private void MyButton_MouseEnter(object sender, MouseEventArgs e)
        {
            if (bMouseOver) return;

            LinearGradientBrush lgb = MyButton.Background as LinearGradientBrush;
            MyButton.Background = lgb;
            // Each animation starts from the stop's current color, so entering mid-fade continues
            // smoothly rather than jumping.
            ColorAnimation ca1 = new ColorAnimation(lgb.GradientStops[0].Color, this.MouseOverT, new Duration(TimeSpan.FromSeconds(0.3)));
            ColorAnimation ca2 = new ColorAnimation(lgb.GradientStops[1].Color, this.MouseOverB, new Duration(TimeSpan.FromSeconds(0.3)));
            
            (MyButton.Background as LinearGradientBrush).GradientStops[0].BeginAnimation(GradientStop.ColorProperty, ca1);
            (MyButton.Background as LinearGradientBrush).GradientStops[1].BeginAnimation(GradientStop.ColorProperty, ca2);

            bMouseOver = true;
        }
        private void MyButton_MouseLeave(object sender, MouseEventArgs e)
        {
            LinearGradientBrush lgb = MyButton.Background as LinearGradientBrush;
            ColorAnimation ca1 = new ColorAnimation(lgb.GradientStops[0].Color, this.IdleT, new Duration(TimeSpan.FromSeconds(0.3)));
            ColorAnimation ca2 = new ColorAnimation(lgb.GradientStops[1].Color, this.IdleB, new Duration(TimeSpan.FromSeconds(0.3)));
            
            (MyButton.Background as LinearGradientBrush).GradientStops[0].BeginAnimation(GradientStop.ColorProperty, ca1);
            (MyButton.Background as LinearGradientBrush).GradientStops[1].BeginAnimation(GradientStop.ColorProperty, ca2);

            bMouseOver = false;
        }
        /// <summary>
        /// The preview event fires before the button handles the press, so the darker colors appear
        /// as the press begins. They fade in over 0.1 s, faster than the 0.3 s hover fade.
        /// </summary>
        private void MyButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            LinearGradientBrush lgb = MyButton.Background as LinearGradientBrush;
            ColorAnimation ca1 = new ColorAnimation(lgb.GradientStops[0].Color, this.MouseDownT, new Duration(TimeSpan.FromSeconds(0.1)));
            ColorAnimation ca2 = new ColorAnimation(lgb.GradientStops[1].Color, this.MouseDownB, new Duration(TimeSpan.FromSeconds(0.1)));
            
            (MyButton.Background as LinearGradientBrush).GradientStops[0].BeginAnimation(GradientStop.ColorProperty, ca1);
            (MyButton.Background as LinearGradientBrush).GradientStops[1].BeginAnimation(GradientStop.ColorProperty, ca2);
        }
        /// <summary>
        /// The release returns to the hover colors and not the idle ones, because the pointer is
        /// still over the tile.
        /// </summary>
        private void MyButton_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            LinearGradientBrush lgb = MyButton.Background as LinearGradientBrush;
            ColorAnimation ca1 = new ColorAnimation(lgb.GradientStops[0].Color, this.MouseOverT, new Duration(TimeSpan.FromSeconds(0.1)));
            ColorAnimation ca2 = new ColorAnimation(lgb.GradientStops[1].Color, this.MouseOverB, new Duration(TimeSpan.FromSeconds(0.1)));

            (MyButton.Background as LinearGradientBrush).GradientStops[0].BeginAnimation(GradientStop.ColorProperty, ca1);
            (MyButton.Background as LinearGradientBrush).GradientStops[1].BeginAnimation(GradientStop.ColorProperty, ca2);
        }
        /// <summary>
        /// Hover adds 45 to each channel and pressed subtracts 45, with alpha forced to 255. Idle
        /// (R 100, G 0, B 250) becomes hover (145, 0, 255) and pressed (55, 0, 205); the zero
        /// channel stays zero.
        /// </summary>
        private void SetColorsAndAnimations()
        {
            this.MouseOverT = new System.Windows.Media.Color() { A = 255, B = ColorEdit(this.IdleT.B, 45), R = ColorEdit(this.IdleT.R, 45), G = ColorEdit(this.IdleT.G, 45) };
            this.MouseOverB = new System.Windows.Media.Color() { A = 255, B = ColorEdit(this.IdleB.B, 45), R = ColorEdit(this.IdleB.R, 45), G = ColorEdit(this.IdleB.G, 45) };

            this.MouseDownT = new System.Windows.Media.Color() { A = 255, B = ColorEdit(this.IdleT.B, -45), R = ColorEdit(this.IdleT.R, -45), G = ColorEdit(this.IdleT.G, -45) };
            this.MouseDownB = new System.Windows.Media.Color() { A = 255, B = ColorEdit(this.IdleB.B, -45), R = ColorEdit(this.IdleB.R, -45), G = ColorEdit(this.IdleB.G, -45) };
        }
        /// <summary>
        /// A zero channel is returned unchanged, so pure hues keep their hue when lightened. Other
        /// values are shifted and kept within 0–255.
        /// </summary>
        private byte ColorEdit(byte value, float change)
        {
            if (value == 0) return 0;
            else return Clamp(value + change, 0, 255);
        }
        /// <summary>
        /// Out-of-range values return the bound. In-range values are cast to byte, which truncates
        /// any fraction.
        /// </summary>
        public byte Clamp(float start, float min, float max)
        {
            if (start > max) return (byte)max;
            else if (start < min) return (byte)min;
            else return (byte)start;
        }
        /// <summary>
        /// Only true has an effect: it collapses the picture and the title. Setting false records
        /// the flag but does not make them visible again.
        /// </summary>
        public bool HideDescAndPic { get { return hideDescAndPic; } set { hideDescAndPic = value; if (value) { MetroPic.Visibility = Visibility.Collapsed; MetroTitle.Visibility = Visibility.Collapsed; } } }

        public bool HidePic { get { return hidePic; } set { hidePic = value; if (value) MetroPic.Visibility = Visibility.Collapsed; } }
        /// <summary>
        /// Affects only the description label's foreground, not the title.
        /// </summary>
        public System.Windows.Media.Brush Forground
        {
            get
            {
                return this.Description.Foreground;
            }

            set
            {
                this.Description.Foreground = value;
            }
        }
        public double TitleFontSize { get { return this.MetroTitle.FontSize; } set { MetroTitle.FontSize = value; } }
        public Visibility DescVisibility { get { return Description.Visibility; } set { Description.Visibility = value; } }
        public double ShadowDepth { get { return Shadow.ShadowDepth; } set { Shadow.ShadowDepth = value; } }
        public void CheckForNotes(string Note) { }
    }
}
