/*
 * Draws a titled frame around its content entirely in code. On initialization it wraps whatever
 * Content was set into a grid holding three parts: a grey bordered background, the original
 * content, and a bold italic title that sits across the top edge. The title's text, font size and
 * visibility are bound to BorderTitle, TitleFontSize and TitleVisibility on this control. Changing
 * those properties therefore updates the title without rebuilding anything.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace VelneDor.Controls
{
    /// <summary>
    /// A UserControl whose XAML content becomes the inner content of the frame built in
    /// OnInitialized.
    /// </summary>
    public class TWModernBorder : System.Windows.Controls.UserControl
    {
        public TWModernBorder() : base()
        { }

        /// <summary>
        /// Runs after the XAML content has been assigned, so this.Content here is the caller's
        /// content. That content is moved into the ContentPresenter, and the grid then becomes
        /// Content. Content assigned later replaces the whole grid, frame and title included.
        /// </summary>
        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);

            // Create the root object.
            System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid();
            // The top margin of 10 leaves room for the title, which its -12 top margin pulls up so
            // that it straddles the border line.
            grid.Margin = new System.Windows.Thickness(0, 10, 0, 0);

            // Create the visual for the border.
            System.Windows.Controls.Border border = new System.Windows.Controls.Border();
            border.BorderThickness = new System.Windows.Thickness(2);
            border.CornerRadius = new System.Windows.CornerRadius(1);
            border.Background = (SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#FFE2E2E2");
            border.BorderBrush = (SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#FF575757");
            grid.Children.Add(border);

            // Create the visual for the content.
            System.Windows.Controls.ContentPresenter contentPresenter = new System.Windows.Controls.ContentPresenter();
            contentPresenter.Content = this.Content; // Here we define the Content of the border.
            // The top margin of 15 keeps the content clear of the title that overlaps the frame.
            contentPresenter.Margin = new System.Windows.Thickness(0, 15, 10, 3);
            grid.Children.Add(contentPresenter);

            // Create the TextBlock for the title.
            System.Windows.Controls.TextBlock head = new System.Windows.Controls.TextBlock();
            head.Margin = new System.Windows.Thickness(10, -12, 0, 0);
            head.Padding = new System.Windows.Thickness(1, 0, 3, 0);
            head.FontWeight = System.Windows.FontWeights.Bold;
            head.FontStyle = System.Windows.FontStyles.Italic;
            head.VerticalAlignment = VerticalAlignment.Top;
            head.HorizontalAlignment = HorizontalAlignment.Left;


            // Two stops at the same offset 0.59 give a hard edge. The upper 59% of the title
            // background is transparent and the rest uses the frame's background colour, so the
            // title hides the border line behind it while the area above stays see-through.
            System.Windows.Media.LinearGradientBrush grb = new System.Windows.Media.LinearGradientBrush();
            grb.StartPoint = new System.Windows.Point(0.0, 0.0);
            grb.EndPoint = new System.Windows.Point(0.0, 1.0);
            grb.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.Transparent, 0.59));
            grb.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFE2E2E2"), 0.59));
            // Here we define the background of the title.
            head.Background = grb;

            head.ClearValue(TextBlock.TextProperty);
            // Source is this control rather than the DataContext, so these bindings work whatever
            // the surrounding data context is.
            head.SetBinding(TextBlock.TextProperty, new Binding("BorderTitle")
            {
                UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged,
                Source = this
            });
            head.ClearValue(TextBlock.FontSizeProperty);
            head.SetBinding(TextBlock.FontSizeProperty, new Binding("TitleFontSize")
            {
                UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged,
                Source = this
            });
            head.ClearValue(TextBlock.VisibilityProperty);
            head.SetBinding(TextBlock.VisibilityProperty, new Binding("TitleVisibility")
            {
                UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged,
                Source = this
            });

            grid.Children.Add(head);

            // Set the visual as the content.

            this.Content = grid;
        }

        // Here we connect the Title dependency properties with our 
        // own self-defined properties. Also we define the default value.
        public static readonly DependencyProperty BorderTitleProperty = DependencyProperty.Register("BorderTitle", typeof(string), typeof(TWModernBorder), new PropertyMetadata("Title"));
        public string BorderTitle
        {
            get { return (string)GetValue(BorderTitleProperty); }
            set { SetValue(BorderTitleProperty, value); }
        }
        /// <summary>
        /// The default must be a double literal; an int default for a double property makes
        /// DependencyProperty.Register throw.
        /// </summary>
        public static readonly DependencyProperty TitleFontSizeProperty = DependencyProperty.Register("TitleFontSize", typeof(double), typeof(TWModernBorder), new PropertyMetadata(15.0));
        public double TitleFontSize
        {
            get { return (double)GetValue(TitleFontSizeProperty); }
            set { SetValue(TitleFontSizeProperty, value); }
        }
        public static readonly DependencyProperty TitleVisibilityProperty = DependencyProperty.Register("TitleVisibility", typeof(Visibility), typeof(TWModernBorder), new UIPropertyMetadata(Visibility.Visible));
        public Visibility TitleVisibility
        {
            get { return (Visibility)GetValue(TitleVisibilityProperty); }
            set { SetValue(TitleVisibilityProperty, value); }
        }
    }
}
