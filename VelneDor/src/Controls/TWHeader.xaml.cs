/*
 * Holds a page header with Preview, Print and Notes buttons, and exposes the most recently
 * constructed header through the static instance, which TWCommander uses for F4. Clicks on the
 * Preview and Print buttons are raised again as PreviewClick and PrintClick, with the header as
 * sender. HasNotes, HasPreview and HasPrint are dependency properties, so they can be bound.
 * HeaderBorderThickness and HeaderCornerRadius write straight through to HeaderBorder.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VelneDor.Controls
{
    /// <summary>
    /// Interaction logic for TWHeader.xaml
    /// </summary>
    public partial class TWHeader : UserControl
    {
        /// <summary>
        /// Constructing a second header replaces this reference; when the first header later
        /// unloads, it leaves the reference alone because instance no longer equals it.
        /// </summary>
        public static TWHeader instance = null;
        public TWHeader()
        {
            InitializeComponent();
            instance = this;
        }
      
        // Uses a Dependency Property so that it can bind to our Controls items propreties
        public static readonly DependencyProperty HasNotesProperty =
            DependencyProperty.Register("HasNotes", typeof(Boolean), typeof(TWHeader),
                new PropertyMetadata(false));

        /// <summary>
        /// Defaults to false, so F4 in TWCommander does nothing until a page sets it.
        /// </summary>
        public bool HasNotes
        {
            get { return (bool)GetValue(HasNotesProperty); }
            set { SetValue(HasNotesProperty, value); }
        }
        public static readonly DependencyProperty HasPreviewProperty =
        DependencyProperty.Register("HasPreview", typeof(Boolean), typeof(TWHeader),
            new PropertyMetadata(true));

        public bool HasPreview
        {
            get { return (bool)GetValue(HasPreviewProperty); }
            set { SetValue(HasPreviewProperty, value); }
        }
        public static readonly DependencyProperty HasPrintProperty =
        DependencyProperty.Register("HasPrint", typeof(Boolean), typeof(TWHeader),
            new PropertyMetadata(true));

        public bool HasPrint
        {
            get { return (bool)GetValue(HasPrintProperty); }
            set { SetValue(HasPrintProperty, value); }
        }

        /// <summary>
        /// Registered again on this type under the name BorderThickness, so it hides the property
        /// UserControl inherits. Code using a TWHeader reference reads and writes this one, which
        /// defaults to a bottom line of 2; BorderBrush below likewise defaults to DarkGray.
        /// </summary>
        public static readonly DependencyProperty BorderThicknessProperty = DependencyProperty.Register("BorderThickness", typeof(Thickness), typeof(TWHeader), new UIPropertyMetadata(new Thickness(0, 0, 0, 2)));
        public Thickness BorderThickness
        {
            get { return (Thickness)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }
        public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(TWHeader), new UIPropertyMetadata(Brushes.DarkGray));
        public Brush BorderBrush
        {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }

        public event RoutedEventHandler PreviewClick = null;
        private void btnPreview_Click(object sender, RoutedEventArgs e)
        {
            if (PreviewClick != null) PreviewClick(this, e);
        }

        public event RoutedEventHandler PrintClick = null;
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            if (PrintClick != null) PrintClick(this, e);
        }

        /// <summary>
        /// Unlike BorderThickness above, this goes straight to the HeaderBorder element and is not
        /// a dependency property, so it cannot be bound or styled.
        /// </summary>
        public Thickness HeaderBorderThickness
        {
            get
            {
                return HeaderBorder.BorderThickness;
            }
            set
            {
                HeaderBorder.BorderThickness = value;
            }
        }

        public CornerRadius HeaderCornerRadius
        {
            get
            {
                return HeaderBorder.CornerRadius;
            }
            set
            {
                HeaderBorder.CornerRadius = value;
            }
        }

        public string NotesId { get; set; } = null;
        public string NotesDescription { get; set; } = null;
        public void Notes()
        {
        }

        private void uc_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void btnNotes_Click(object sender, RoutedEventArgs e)
        {
            Notes();
        }

        private void uc_Unloaded(object sender, RoutedEventArgs e)
        {
            // Clears the static reference only if it still points here, so unloading an older
            // header does not drop a newer one.
            if (instance == this)
                instance = null;
        }
    }
}
