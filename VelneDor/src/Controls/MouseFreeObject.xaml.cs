using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using static GardeRen.SelnerelUtils;

namespace VelneDor.Controls
{
    /// <summary>
    /// Multi-use Input object
    /// </summary>
    /// <remarks>
    /// This is a 2-piece control.  One is always a text block.  The second is made optional through the HasInput property.
    /// <para>
    /// A control description is styled to include an image and status marker and to always have the same coloring scheme so the user interface cannot be
    /// "messed-up" by inappropriate assignation of colors for those visual aides.  These graphics are mandatory but the user can choose not to include
    /// them.  Status information for those visuals is not available through this control.  Use the iMoveCouhnt, iPendingCount and iOpenCount's
    /// from the window owning this control to implement a means to apprise the user of additional actions required for this data area.
    /// </para>
    /// <para>
    /// Although it serves a critical function in the SelneRel Enterprise application there are several situations in which you do NOT want to include the
    /// Description part in the control.  One such instance would be when you want to place your description off to the left of the control in this manner:
    /// </para>
    /// <para>
    ///        Description    [Input text box               ]               note that the text starts well over on the left
    /// </para>
    /// <para>
    /// To do so you do NOT add the description LiteralText through the Add() or AddRt() methods but, rather, access the Caption property and assign it
    /// your Description LiteralText.
    /// </para>
    /// <para>
    ///                        [Description    Input text box               ]               only the descriptions left justification can be accomplished
    /// </para>
    /// <para>
    /// .Add(new MouseFreeObject())
    /// </para>
    /// <para>
    /// .Caption = "Import Input"
    /// </para>
    /// </remarks>
    public partial class MouseFreeObject : UserControl
    {
        public static TWCommander ScopedCommander;
        public Key LastKey;
        public Brush SaveInputBrushColor;

        public event RoutedEventHandler Click;
        public event RoutedEventHandler cbClick;
        public event RoutedEventHandler OverFlowEvent;

        public InputMode mode = InputMode.Text;
        private bool OverideZero = false;

        public enum InputMode
        {
            CheckBox,
            Button,
            Text,
            DropDown,
            Int,
            Date,
            ComboBox,
            Override,
            Float,
            Label
        }

        public MouseFreeObject()
        {
            // ScopedCommander is static and shared by every instance. The first constructor that
            // finds it null takes the main window commander, and later instances keep that value.
            // If that global is still null at construction, a later instance tries again.
            if (ScopedCommander == null)
                ScopedCommander = SelnerelWPFGlobals.MainWindow_Commander;
            ColorIn = false;
            // MFTabStop is registered without a default, which makes it false, so every instance
            // turns it on here.
            MFTabStop = true;
            InitializeComponent();
            // The button, combo box and overflow marker start collapsed, leaving the label and
            // text input as the default look. Mode and the Has... properties show the others.
            Button.Visibility = Visibility.Collapsed;
            ComboBox.Visibility = Visibility.Collapsed;
            OverFlowStatmentMarker.Visibility = Visibility.Collapsed;
        }

        #region layout accessors
        public string Caption
        {
            get { return Description.Text; }
            set { Description.Text = value; }
        }

        public string ButtonCaption
        {
            get { return BtnText.Text; }
            set { BtnText.Text = value; }
        }

        public InputMode Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                // Each branch only sets the parts it names and the rest keep their current
                // visibility. The result therefore depends on the previous mode and on HasInput,
                // HasButton or HasCheckBox set before.
                if (mode == InputMode.CheckBox)
                {
                    Button.Visibility = Visibility.Collapsed;
                    Input.Visibility = Visibility.Collapsed;
                    CheckBox.Visibility = Visibility.Visible;
                }
                if (mode == InputMode.Button)
                {
                    CheckBox.Visibility = Visibility.Collapsed;
                    Button.Visibility = Visibility.Visible;
                    // Without a context menu, onButtonClick only raises Click. Input stays visible
                    // but leaves the tab order.
                    Button.ContextMenu = null;
                    Input.IsTabStop = false;
                }
                if (mode == InputMode.Text || mode == InputMode.Date || mode == InputMode.Int || mode == InputMode.Override || mode == InputMode.Float)
                {
                    CheckBox.Visibility = Visibility.Collapsed;
                    Button.Visibility = Visibility.Collapsed;
                    Input.Visibility = Visibility.Visible;
                    // Int, Float and Override are right-aligned; Text and Date keep the default
                    // alignment.
                    if (mode == InputMode.Int || mode == InputMode.Float || mode == InputMode.Override)
                        Input.TextAlignment = TextAlignment.Right;
                    if (mode == InputMode.Float)
                    {
                        // Float mode replaces the markup binding with one that updates Data only
                        // when Input loses focus. While a decimal is being typed, Data keeps its
                        // previous value. ClearBinding first removes the PropertyChanged binding
                        // from the XAML. The new binding needs Source set to this control because
                        // it is built in code rather than with ElementName.
                        BindingOperations.ClearBinding(Input, TextBox.TextProperty);
                        Binding dataBinding = new Binding("Data");
                        dataBinding.UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;
                        dataBinding.Source = this;
                        Input.SetBinding(TextBox.TextProperty, dataBinding);
                    }
                }
                if (mode == InputMode.DropDown)
                {
                    CheckBox.Visibility = Visibility.Collapsed;
                    Button.Visibility = Visibility.Visible;
                }
                if (mode == InputMode.ComboBox)
                {
                    CheckBox.Visibility = Visibility.Collapsed;
                    Button.Visibility = Visibility.Collapsed;
                    Input.Visibility = Visibility.Collapsed;
                    ComboBox.Visibility = Visibility.Visible;
                }
                if (mode == InputMode.Label)
                {
                    CheckBox.Visibility = Visibility.Collapsed;
                    Button.Visibility = Visibility.Collapsed;
                    Input.Visibility = Visibility.Collapsed;
                    ComboBox.Visibility = Visibility.Collapsed;
                    // Label mode also turns ReturnToCommander off, so key and drop-down handling
                    // no longer send focus to the commander.
                    ReturnToCommander = false;
                }
            }
        }

        /// <summary>
        /// Assigning Width locally replaces the MFOInputWidth binding on Input and HideInput, so
        /// later MFOInputWidth changes no longer resize them. The ComboBox gets the same width.
        /// </summary>
        public double InputWidth
        {
            get { return Input.Width; }
            set
            {
                Input.Width = value;
                HideInput.Width = value;
                ComboBox.Width = value;
            }
        }

        public double MFOInputWidth
        {
            get { return (double)GetValue(InputWidthProperty); }
            set { SetValue(InputWidthProperty, value); }
        }

        public HorizontalAlignment ContentAlignment
        {
            get { return TWLine.HorizontalAlignment; }
            set { TWLine.HorizontalAlignment = value; }
        }

        public VerticalAlignment ContentVerticalAlignment
        {
            get { return TWLine.VerticalAlignment; }
            set { TWLine.VerticalAlignment = value; }
        }

        public HorizontalAlignment InputAlignment
        {
            get { return Input.HorizontalAlignment; }
            set
            {
                // Only Stretch has an effect; other values are ignored. Clearing Width also drops
                // the MFOInputWidth binding, and the star input column beside an auto description
                // column lets the input take the remaining width.
                if (value == HorizontalAlignment.Stretch)
                {
                    Input.ClearValue(FrameworkElement.WidthProperty);
                    Input.HorizontalAlignment = HorizontalAlignment.Stretch;
                    InputColumn.Width = new GridLength(1, GridUnitType.Star);
                    DescColumn.Width = new GridLength(1, GridUnitType.Auto);
                    HideInput.ClearValue(FrameworkElement.WidthProperty);
                    HideInput.HorizontalAlignment = HorizontalAlignment.Stretch;
                }
            }
        }

        public HorizontalAlignment ButtonAlignment
        {
            get { return Button.HorizontalAlignment; }
            set
            {
                // As with InputAlignment, only Stretch is acted on, and the button column then
                // takes the remaining width.
                if (value == HorizontalAlignment.Stretch)
                {
                    Button.ClearValue(FrameworkElement.WidthProperty);
                    Button.HorizontalAlignment = HorizontalAlignment.Stretch;
                    ButtonColumn.Width = new GridLength(1, GridUnitType.Star);
                    DescColumn.Width = new GridLength(1, GridUnitType.Auto);
                }
            }
        }

        public Thickness DescriptionMargin
        {
            get { return Description.Margin; }
            set { Description.Margin = value; }
        }

        public double DescriptionWidth
        {
            get { return Description.Width; }
            set { Description.Width = value; }
        }

        public Thickness ButtonMargin
        {
            get { return Button.Margin; }
            set { Button.Margin = value; }
        }

        public VerticalAlignment DescAlignment
        {
            get { return Description.VerticalAlignment; }
            set { Description.VerticalAlignment = value; }
        }

        public Thickness InputMargin
        {
            get { return (Thickness)GetValue(InputMarginProperty); }
            set { SetValue(InputMarginProperty, value); }
        }

        public bool HasInput
        {
            get { return Input.Visibility == Visibility.Visible; }
            set
            {
                if (value)
                    Input.Visibility = Visibility.Visible;
                else
                    Input.Visibility = Visibility.Collapsed;
            }
        }

        public bool HasCheckBox
        {
            get { return CheckBox.Visibility == Visibility.Visible; }
            set
            {
                if (value)
                    CheckBox.Visibility = Visibility.Visible;
                else
                    CheckBox.Visibility = Visibility.Collapsed;
            }
        }

        public bool HasButton
        {
            get { return Button.Visibility == Visibility.Visible; }
            set
            {
                if (value)
                    Button.Visibility = Visibility.Visible;
                else
                    Button.Visibility = Visibility.Collapsed;
            }
        }

        public double ButtonWidth
        {
            get { return Button.Width; }
            set { Button.Width = value; }
        }
        #endregion

        #region Properties - dependency dataproperties

        /// <summary>
        /// This property is used to set the width of the Input (Textbox or Combobox) part of the control.  The Input Visibility must be active or this
        /// property is not meaningful.  This Property should be set by the user before controls are added to the window.
        /// </summary>
        public static readonly DependencyProperty InputWidthProperty =
            DependencyProperty.Register("MFOInputWidth", typeof(double), typeof(MouseFreeObject), new PropertyMetadata(100.0));

        /// <summary>
        /// This property is used for both the text box and the combo input parts of the control.  The Margin of the Input can be used to place the MouseFreeObject
        /// into a very specific position on a window.  This property should be set by the user before controls are added to the window.
        /// </summary>
        public static readonly DependencyProperty InputMarginProperty =
            DependencyProperty.Register("InputMargin", typeof(Thickness), typeof(MouseFreeObject), new UIPropertyMetadata(new Thickness(0)));

        /// <summary>
        /// this property is used obtain of the data in a control
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(string), typeof(MouseFreeObject), new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Input edits this two way, on each keystroke except in Float mode, and HideInput shows it
        /// read-only. Its default is null.
        /// </summary>
        public string Data
        {
            get { return (string)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        #region combobox props
        public static readonly DependencyProperty ComboProperty =
            DependencyProperty.Register("ComboIndex", typeof(int), typeof(MouseFreeObject), new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// This is bound two way to the combo box's SelectedIndex and defaults to 0.
        /// </summary>
        public int ComboIndex
        {
            get { return (int)GetValue(ComboProperty); }
            set { SetValue(ComboProperty, value); }
        }
        #endregion
        #region checkboxprops

        public static readonly DependencyProperty CheckedProperty =
            DependencyProperty.Register("Checked", typeof(bool), typeof(MouseFreeObject), new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// This is bound two way to the check box, so changing it from code runs CheckBox_Checked_1
        /// like a click.
        /// </summary>
        public bool Checked
        {
            get { return (bool)GetValue(CheckedProperty); }
            set { SetValue(CheckedProperty, value); }
        }
        #endregion
        #region tabstop

        /// <summary>
        /// This property lets you control tab stop into the MFO.
        /// </summary>
        public static readonly DependencyProperty MFTabStopProperty =
            DependencyProperty.Register("MFTabStop", typeof(bool), typeof(MouseFreeObject), new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// This property will determine if a return is directed to the main window text box.By default a return in an MFO control
        /// is that last key stroke that will direct activity back to the main window main cmd entry field.  Useful when the MFO control is
        /// the last active MFO in a window.
        /// </summary>
        public static readonly DependencyProperty TBTabStopProperty =
            DependencyProperty.Register("TBTabStop", typeof(bool), typeof(MouseFreeObject), new PropertyMetadata(true));

        public bool MFTabStop
        {
            get { return (bool)GetValue(MFTabStopProperty); }
            set { SetValue(MFTabStopProperty, value); }
        }

        public bool TBTabStop
        {
            get { return (bool)GetValue(TBTabStopProperty); }
            set { SetValue(TBTabStopProperty, value); }
        }

        public bool BTNTabStop
        {
            get { return Button.IsTabStop; }
            set { Button.IsTabStop = value; }
        }

        #endregion
        #region OverrideProperty
        public bool IsOverride { get; set; }
        /// <summary>
        /// This property is used to determine if the input (MFO) has an override entered
        /// </summary>
        public static readonly DependencyProperty OverrideProperty =
            DependencyProperty.Register("HasOverride", typeof(bool), typeof(MouseFreeObject), new PropertyMetadata(false));

        public bool HasOverride
        {
            get { return (bool)GetValue(OverrideProperty); }
            set
            {
                SetValue(OverrideProperty, value);
                // The value is always stored, but the red or black text is only applied in
                // Override mode.
                if (Mode == InputMode.Override)
                {
                    if (value)
                        Input.Foreground = Brushes.Red;
                    else
                        Input.Foreground = Brushes.Black;
                }
            }
        }
        #endregion

        #region CommanderAdd
        /// <summary>
        /// this property determines if the commander does an add to the TabOrder for the MFO
        /// </summary>
        public static readonly DependencyProperty CommanderAddProperty =
               DependencyProperty.Register("CommanderAdd", typeof(bool), typeof(MouseFreeObject), new PropertyMetadata(true));

        public bool CommanderAdd
        {
            get { return (bool)GetValue(CommanderAddProperty); }
            set { SetValue(CommanderAddProperty, value); }
        }

        public bool DisplayArrow { get; set; }

        public bool ButtonLockNo { get; set; }

        private void uc_Loaded_1(object sender, RoutedEventArgs e)
        {
            // Loaded runs each time the control enters a visual tree, so a control that is removed
            // and added again is passed to AddText again.
            if (CommanderAdd)
                ScopedCommander.AddText(this);
            // InputFontColor has no default, so it is set to black on load if nothing assigned it.
            if (InputFontColor == null)
                InputFontColor = Brushes.Black;
            if (MFIsEnabled)
                Description.Foreground = Brushes.Black;
            else
                Description.Foreground = Brushes.Gray;
            // Setting HasOverride before Mode was Override did not colour the input, so the red is
            // applied here regardless of mode.
            if (HasOverride)
            {
                Input.Foreground = Brushes.Red;
            }
            if (DisplayArrow)
                Button.Content = Resources["BtnArrow"];
        }
        #endregion

        #region YesNo
        public bool YesNoBox { get; set; }
        #endregion
        #region ColorIn
        public bool ColorIn { get; set; }

        private void CheckBox_Checked_1(object sender, RoutedEventArgs e)
        {
            // This is raised for both checking and unchecking, since both events use this handler.
            // It runs before the colour and Yes/No text change.
            if (cbClick != null)
                cbClick(this, e);
            if (ColorIn)
            {
                // Checked and Unchecked only fire with a definite state, so IsChecked has a value
                // here.
                if (CheckBox.IsChecked.Value)
                    MFOBackground = (SolidColorBrush)new BrushConverter().ConvertFrom("#7CA1FF");
                else
                    MFOBackground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFF5F4F3");
            }
            if (YesNoBox)
            {
                if (CheckBox.IsChecked.Value)
                    cbDesc = "Yes";
                else
                    cbDesc = "No";
            }
        }
        #endregion



        #region CheckBoxMargin
        /// <summary>
        /// This property is used to control the Margin of the checkbox
        /// </summary>
        public static readonly DependencyProperty CheckBoxMarginProperty =
            DependencyProperty.Register("CheckBoxMargin", typeof(Thickness), typeof(MouseFreeObject), new UIPropertyMetadata(new Thickness(3, 0, 3, 0)));
        #endregion

        #region appearance properties
        public static readonly DependencyProperty MFOBackgroundProperty =
            DependencyProperty.Register("MFOBackground", typeof(SolidColorBrush), typeof(MouseFreeObject), new UIPropertyMetadata(Brushes.Transparent));

        public static readonly DependencyProperty cbBackgroundProperty =
            DependencyProperty.Register("cbBackground", typeof(Brush), typeof(MouseFreeObject), new UIPropertyMetadata(Brushes.White));

        public static readonly DependencyProperty MFOButtonImageProperty =
            DependencyProperty.Register("MFOButtonImage", typeof(ImageSource), typeof(MouseFreeObject), new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty MFOButtonBackgroundProperty =
            DependencyProperty.Register("MFOButtonBackground", typeof(Brush), typeof(MouseFreeObject), new UIPropertyMetadata(ButtonDefaultColor));

        public static readonly DependencyProperty InputBackgroundProperty =
            DependencyProperty.Register("InputBackground", typeof(SolidColorBrush), typeof(MouseFreeObject), new UIPropertyMetadata(Brushes.White));

        public static readonly DependencyProperty InputFontColorProperty =
            DependencyProperty.Register("InputFontColor", typeof(SolidColorBrush), typeof(MouseFreeObject), new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty LabelWeightProperty =
            DependencyProperty.Register("LabelWeight", typeof(FontWeight), typeof(MouseFreeObject), new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty InputWeightProperty =
            DependencyProperty.Register("InputWeight", typeof(FontWeight), typeof(MouseFreeObject), new PropertyMetadata((PropertyChangedCallback)null));
        #endregion

        #region Accessors

        /// <summary>
        /// This accessor is used to control the size of the checkbox
        /// </summary>
        public double CheckBoxWidth { get { return CheckBox.Width; } set { CheckBox.Width = value; } }
        /// <summary>
        /// This accessor is used to control the margin (where it is on a window)
        /// </summary>
        public Thickness CheckBoxMargin
        {
            get { return (Thickness)GetValue(CheckBoxMarginProperty); }
            set { SetValue(CheckBoxMarginProperty, value); }
        }

        /// <summary>
        /// This accessor is to control the text that shows to the users eye
        /// </summary>
        public string cbDesc { get { return CheckBox.Content.ToString(); } set { CheckBox.Content = value; } }

        public SolidColorBrush BorderColor
        {
            set
            {
                Border.BorderBrush = value;
            }
        }



        /// <summary>
        /// This Accessor is the underlying control for the MFO.  If you need a changed on the underlying textbox and it it not included here
        /// just let the developers know and they can add it.
        /// </summary>
        public SolidColorBrush MFOBackground
        {
            get { return (SolidColorBrush)GetValue(MFOBackgroundProperty); }
            set { SetValue(MFOBackgroundProperty, value); }
        }

        /// <summary>
        /// This accessor is used to change the background color of the combobox
        /// </summary>
        public Brush cbBackground
        {
            get { return (Brush)GetValue(cbBackgroundProperty); }
            set { SetValue(cbBackgroundProperty, value); }
        }

        /// <summary>
        /// This accessor is used to change the image of the button
        /// </summary>
        public ImageSource MFOButtonImage
        {
            get { return (ImageSource)GetValue(MFOButtonImageProperty); }
            set { SetValue(MFOButtonImageProperty, value); }
        }

        /// <summary>
        /// this accessor is used to change the color of the button in behind the image
        /// </summary>
        public Brush MFOButtonBackground
        {
            get { return (Brush)GetValue(MFOButtonBackgroundProperty); }
            set { SetValue(MFOButtonBackgroundProperty, value); }
        }

        /// <summary>
        /// This property is just a simple conversion of a color string to a brushed color needed for color assignment
        /// </summary>
        public static LinearGradientBrush ButtonDefaultColor
        {
            get
            {
                // This is a vertical gradient from top (0,0) to bottom (0,1). The two stops at 0.5
                // give a hard step midway: the top half fades from F3 to EB and the bottom half
                // from DD to CD.
                LinearGradientBrush brush = new LinearGradientBrush();
                brush.StartPoint = new Point(0, 0);
                brush.EndPoint = new Point(0, 1);
                brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#FFF3F3F3"), 0));
                brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#FFEBEBEB"), 0.5));
                brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#FFDDDDDD"), 0.5));
                brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#FFCDCDCD"), 1));
                return brush;
            }
        }

        /// <summary>
        /// Accessor used to adjust the image size and where it lines up with the button
        /// </summary>
        public Thickness ImageMargin { get { return BtnImg.Margin; } set { BtnImg.Margin = value; } }

        /// <summary>
        /// This accessor is used to change the MFO's (if the user has elected to do so) input box color which is a default gray..
        /// </summary>
        public SolidColorBrush InputBackground
        {
            get { return (SolidColorBrush)GetValue(InputBackgroundProperty); }
            set { SetValue(InputBackgroundProperty, value); }
        }

        /// <summary>
        /// This accessor is used to change the MFO's input textbox's font color which is black by default.
        /// </summary>
        public SolidColorBrush InputFontColor
        {
            get { return (SolidColorBrush)GetValue(InputFontColorProperty); }
            set { SetValue(InputFontColorProperty, value); }
        }

        /// <summary>
        /// This accessor is used to change the MFO label font thickness.
        /// </summary>
        public FontWeight LabelWeight
        {
            get { return (FontWeight)GetValue(LabelWeightProperty); }
            set { SetValue(LabelWeightProperty, value); }
        }

        /// <summary>
        /// This accessor is used to change the MFO input textbox's font thickness,
        /// </summary>
        public FontWeight InputWeight
        {
            get { return (FontWeight)GetValue(InputWeightProperty); }
            set { SetValue(InputWeightProperty, value); }
        }

        public bool ReadOnly
        {
            get
            {
                return Input.IsReadOnly;
            }
            set
            {
                Input.IsReadOnly = value;
            }
        }

        /// <summary>
        /// This accessor allows you to change the MFO font size
        /// </summary>
        public double DescFontSize
        {
            get { return Description.FontSize; }
            set { Description.FontSize = value; }
        }

        public VerticalAlignment DescVerticalAlignment
        {
            get { return Description.VerticalAlignment; }
            set { Description.VerticalAlignment = value; }
        }

        public Visibility DescriptionVisibility
        {
            get { return Description.Visibility; }
            set { Description.Visibility = value; }
        }

        /// <summary>
        /// This allows you to adjust the button backgrount color.
        /// </summary>
        public SolidColorBrush ButtonBackground
        {
            set { Button.Background = value; }
        }

        /// <summary>
        /// This Accessor lets you unilaterally change the button text color.
        /// </summary>
        public SolidColorBrush ButtonFontColor
        {
            set { Button.Foreground = value; }
        }

        /// <summary>
        /// This Accessor lets you unilaterally change the button text weight
        /// </summary>
        public FontWeight ButtonWeight
        {
            get
            {
                return Button.FontWeight;
            }
            set
            {
                Button.FontWeight = value;
            }
        }

        /// <summary>
        /// This Accessor lets you unilaterally change the button text size.
        /// </summary>
        public double ButtonFontSize
        {
            get { return Button.FontSize; }
            set { Button.FontSize = value; }
        }
        #endregion
        #endregion
        #region event handlers
        public void onButtonClick(object sender, RoutedEventArgs e)
        {
            

            if (Click != null)
                Click(this, e);
            // Modes other than Button open the context menu under the button after the Click
            // handlers have run, so a handler can fill the menu first. Button mode sets
            // ContextMenu to null, so this branch must stay skipped for it.
            if (mode != InputMode.Button)
            {
                Button.ContextMenu.IsEnabled = true;
                Button.ContextMenu.PlacementTarget = Button;
                Button.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                Button.ContextMenu.IsOpen = true;
            }

        }
        #endregion
        #region needed publics
        public void ForceButtonClick(object sender, RoutedEventArgs e)
        {
            // Unlike onButtonClick, this raises Click directly and does not open the menu. A Click
            // handler must be attached or the call throws.
            Click(sender, e);
        }
        InputMode inputformat = InputMode.Text;

        public InputMode InputFormat
        {
            get { return inputformat; }
            set
            {
                inputformat = value;
                // Only Int changes anything here; it right-aligns the text the same way Mode does.
                if (inputformat == InputMode.Int)
                {
                    this.Input.TextAlignment = TextAlignment.Right;

                }

            }
        }

        public bool b21stCent { get; set; }
        #endregion
        #region event handlers

        private void Input_LostFocus(object sender, RoutedEventArgs e)
        {
            if (mode == MouseFreeObject.InputMode.Date)
            {
                // Dates are reformatted on leaving the field, before Exit is raised, so Exit
                // handlers and Data see the formatted text.
                Input.Text = DateFormatDefault(Input.Text, b21stCent);
            }

            if (mode == MouseFreeObject.InputMode.Override)
            {

                // HasOverride becomes true when NumOnly yields any text or a zero was typed.
                // Otherwise it is cleared on every exit, which also resets the text to black
                // through the setter.
                if (NumOnly(Input.Text) != "" || OverideZero)
                {
                    HasOverride = true;
                }
                else
                    HasOverride = false;
            }
            // Exit is raised on every focus loss, in every mode, after the date and override
            // updates.
            if (Exit != null)
                this.Exit(this, e);
        }

        #endregion
        #region mf properties
        public static readonly DependencyProperty MFThicknessProperty =
            DependencyProperty.Register("MFThickness", typeof(Thickness), typeof(MouseFreeObject), new UIPropertyMetadata(new Thickness(1)));

        public static readonly DependencyProperty MFCornerRadiusProperty =
            DependencyProperty.Register("MFCornerRadius", typeof(CornerRadius), typeof(MouseFreeObject), new UIPropertyMetadata(new CornerRadius(1)));

        /// <summary>
        /// This accessor is used to control the thickness of the border color...Is implemented to be the same accross the whole control right now!!!
        /// </summary>
        public Thickness MFThickness
        {
            get { return (Thickness)GetValue(MFThicknessProperty); }
            set { SetValue(MFThicknessProperty, value); }
        }

        /// <summary>
        /// This accessor is used to decide if the Border is filleted or has 90 degree angles.
        /// </summary>
        public CornerRadius MFCornerRadius
        {
            get { return (CornerRadius)GetValue(MFCornerRadiusProperty); }
            set { SetValue(MFCornerRadiusProperty, value); }
        }
        #endregion
        #region returntocommander

        public event RoutedEventHandler Exit;

        public static readonly DependencyProperty ReturnToCommanderProperty =
            DependencyProperty.Register("ReturnToCommander", typeof(bool), typeof(MouseFreeObject), new PropertyMetadata(true));

        /// <summary>
        /// This Property lets the user decide if the button should back to the commander.
        /// </summary>
        public bool ReturnToCommander
        {
            get { return (bool)GetValue(ReturnToCommanderProperty); }
            set { SetValue(ReturnToCommanderProperty, value); }
        }

        private void Input_KeyDown(object sender, KeyEventArgs e)
        {
            // This is recorded in PreviewKeyDown, before the TextBox applies the key, so
            // Input_TextChanged can tell which key produced the change.
            LastKey = e.Key;
            // When the key came through the commander and ReturnToCommander is set, Enter and Tab
            // both end here and focus goes back to the commander input. Marking the event handled
            // stops the normal Tab move.
            if ((e.Key == Key.Enter || e.Key == Key.Tab) && ScopedCommander.FromMe)
            {
                if (ReturnToCommander)
                {
                    e.Handled = true;
                    ScopedCommander.tbInput.Focus();
                    return;
                }
            }
            // Otherwise Enter behaves like Tab and moves to the next element; Tab keeps its
            // default handling.
            if (e.Key == Key.Enter)
            {
                e.Handled = true;
                (Keyboard.FocusedElement as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
            // F3 only raises OverFlowEvent while the overflow marker is shown.
            if (e.Key == Key.F3 && HasOverFlowStatement)
            {
                if (OverFlowEvent != null)
                    OverFlowEvent(this, e);
            }
        }

        private void Input_GotFocus(object sender, RoutedEventArgs e)
        {
            // With MFTabStop off, focus arriving from the commander is sent back to the commander
            // input or passed to the next element. Only the pass-on branch returns early;
            // otherwise the text is selected so typing replaces it.
            if (!MFTabStop && ScopedCommander.FromMe && ReturnToCommander)
                ScopedCommander.tbInput.Focus();
            else if (!MFTabStop && ScopedCommander.FromMe && !ReturnToCommander)
            {
                (Keyboard.FocusedElement as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                return;
            }
            Input.SelectAll();
        }

        private void Input_TextChanged(object sender, TextChangedEventArgs e)
        {
            // In Override mode a typed 0 must count as an override, while Back or Delete that
            // leaves "" or "0" clears it. OverideZero carries the typed-zero case into
            // Input_LostFocus. Writing Input.Text here can raise TextChanged again; the nested
            // call sees the same LastKey and writes the same text, so no further change follows.
            if (Mode == InputMode.Override && (Input.Text == "" || Input.Text == "0"))
            {
                if (LastKey == Key.D0 || LastKey == Key.NumPad0)
                {
                    OverideZero = true;
                    HasOverride = true;
                    Input.Text = "0";
                }
                if (LastKey == Key.Back || LastKey == Key.Delete)
                {
                    OverideZero = false;
                    HasOverride = false;
                    Input.Text = "";
                }
            }
        }

        private void Button_GotFocus(object sender, RoutedEventArgs e)
        {
            // When focus reaches the button through the commander and MFTabStop is on, arriving by
            // keyboard raises Click as if it were pressed. The context menu is not opened here.
            if (!MFTabStop && ScopedCommander.FromMe && ReturnToCommander)
                ScopedCommander.tbInput.Focus();
            else if (!MFTabStop && ScopedCommander.FromMe && !ReturnToCommander)
                (Keyboard.FocusedElement as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            else if (ScopedCommander.FromMe && Click != null)
                Click(this, e);
        }
        #endregion

        #region IsReadOnly and IsEnabled



        /// <summary>
        /// This property lets the user set the MFO textbox readonly
        /// </summary>
        public static readonly DependencyProperty MFIsReadOnlyProperty =
            DependencyProperty.Register("MFIsReadOnly", typeof(bool), typeof(MouseFreeObject), new PropertyMetadata(false, MFIsReadOnlyPropertyChanged));
        /// <summary>
        /// This property lets the user set the MFO to enabled or disabled.  Default sets enabled
        /// </summary>
        public static readonly DependencyProperty MFIsEnabledProperty =
            DependencyProperty.Register("MFIsEnabled", typeof(bool), typeof(MouseFreeObject), new PropertyMetadata(true, MFIsEnabledPropertyChanged));

        public bool MFIsReadOnly
        {
            get { return (bool)GetValue(MFIsReadOnlyProperty); }
            set { SetValue(MFIsReadOnlyProperty, value); }
        }

        public bool MFIsEnabled
        {
            get { return (bool)GetValue(MFIsEnabledProperty); }
            set { SetValue(MFIsEnabledProperty, value); }
        }

        private static void MFIsReadOnlyPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as MouseFreeObject).ReadOnly = (bool)e.NewValue;
        }

        private static void MFIsEnabledPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            MouseFreeObject mfo = sender as MouseFreeObject;
            // Disabling does not set IsEnabled; it swaps Input for the grey read-only HideInput,
            // which shows the same Data. The swap only happens when Input is visible, so CheckBox,
            // ComboBox and Label modes keep their layout.
            if (mfo.MFIsEnabled)
            {
                mfo.Description.Foreground = Brushes.Black;
                if (mfo.SaveInputBrushColor == null)
                    mfo.Input.Foreground = Brushes.Black;
                else
                    mfo.Input.Foreground = mfo.SaveInputBrushColor;
                if (mfo.HideInput.Visibility == Visibility.Visible)
                {
                    mfo.HideInput.Visibility = Visibility.Collapsed;
                    mfo.Input.Visibility = Visibility.Visible;
                }
            }
            else
            {
                // The current foreground, such as the red of an override, is saved before greying
                // so re-enabling restores it. SaveInputBrushColor stays null until the first
                // disable, and black is used in that case.
                mfo.SaveInputBrushColor = mfo.Input.Foreground;
                mfo.Description.Foreground = Brushes.Gray;
                mfo.Input.Foreground = Brushes.Gray;
                if (mfo.Input.Visibility == Visibility.Visible)
                {
                    mfo.HideInput.Visibility = Visibility.Visible;
                    mfo.Input.Visibility = Visibility.Collapsed;
                }
            }
        }
        #endregion IsReadOnly and IsEnabled
        #region combo stuff

        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // This runs whenever the list closes, whether or not the selection changed.
            if (ReturnToCommander)
            {
                ScopedCommander.tbInput.Focus();
            }
            else
            {
                (Keyboard.FocusedElement as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
        #endregion
        #region MFOSkip
        /// <summary>
        /// This property allows a user to tab through a app and leave this control without setting the focus on it or clicking on it.
        /// </summary>
        public bool MFOSkipTab
        {
            get { return (bool)GetValue(MFOSkipTabProperty); }
            set { SetValue(MFOSkipTabProperty, value); }
        }
        /// <summary>
        /// This property may be useful for anyone using this object not opening in or understanding the V8 concept of going back to the commander
        /// </summary>
        public static readonly DependencyProperty MFOSkipTabProperty =
            DependencyProperty.Register("MFOSkipTab", typeof(bool), typeof(MouseFreeObject), new PropertyMetadata((PropertyChangedCallback)null));


        /// <summary>
        /// GotFocus bubbles, so this runs when any inner part gets focus, not only the control
        /// itself. IsMouseOver keeps a field the user clicked from being skipped.
        /// </summary>
        private void MFO_gotfocus(object sender, RoutedEventArgs e)
        {
            //this event tries to force a MouseFreeObject to be skipped instead of focussed
            //test1: if they user has just tabbed into this mfo, then this event has just fired,  if this control has a desire to be skipped,
            //       then on getting focus we push the focus somewhere else.
            if (MFOSkipTab == true && !this.IsMouseOver)
            {
                if (ReturnToCommander == true && ScopedCommander.FromMe == true)
                {
                    ScopedCommander.tbInput.Focus();
                }
                else
                {
                    if ((System.Windows.Input.Keyboard.IsKeyDown(Key.LeftShift) || System.Windows.Input.Keyboard.IsKeyDown(Key.RightShift)) && System.Windows.Input.Keyboard.IsKeyDown(Key.Tab))
                        (Keyboard.FocusedElement as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    else
                        (Keyboard.FocusedElement as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }

        #endregion

        #region OverFlowStatement
        public bool HasOverFlowStatement
        {
            get
            {
                if (OverFlowStatmentMarker.Visibility == Visibility.Visible)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    OverFlowStatmentMarker.Visibility = Visibility.Visible;
                    Input.ToolTip = new ToolTip() { Content = "An overflow statement is available for this field. Hit the F3 key to access" };
                    // Input and the marker share column 2 and the marker is aligned top left, so
                    // offsetting it 2 units past the input's margin places it near the input's
                    // top-left corner. The offset is taken once here; a later InputMargin change
                    // does not move it.
                    OverFlowStatmentMarker.Margin = new Thickness(this.Input.Margin.Left + 2, this.Input.Margin.Top + 2, 0, 0);
                }
                else
                {
                    OverFlowStatmentMarker.Visibility = Visibility.Collapsed;
                    Input.ToolTip = null;
                }
            }
        }
        public bool OverFlowPresent
        {
            get
            {
                // This compares brush instances, so it is only true after the setter assigned
                // Brushes.LightGreen. A different green brush reads as false.
                if (OverFlowStatmentMarker.Fill == Brushes.LightGreen)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    OverFlowStatmentMarker.Fill = Brushes.LightGreen;
                    OverFlowStatmentMarker.Stroke = Brushes.LightGreen;
                    Input.ToolTip = new ToolTip() { Content = "An overflow statement has been used for this field. Hit the F3 key to access" };
                }
                else
                {
                    OverFlowStatmentMarker.Fill = Brushes.Aqua;
                    OverFlowStatmentMarker.Stroke = Brushes.Aqua;
                    Input.ToolTip = new ToolTip() { Content = "An overflow statement is available for this field. Hit the F3 key to access" };
                }
            }
        }
        #endregion

        #region textbox flowdirection
        public FlowDirection InputFlowDirection
        {
            get { return Input.FlowDirection; }
            set { Input.FlowDirection = value; }
        }
        #endregion

        #region sVars
        public string sVar1 { get; set; } //you can place data into the misc properties so you don't have to create a class level variable for it
        public string sVar2 { get; set; }
        #endregion
        #region CheckOnFocus
        /// <summary>
        /// This is a simple MFO enhancement where if the MFO is changed from a textbox to a checkbox, it will simply
        /// Invert the checkbox if the checkox has focus.
        /// </summary>
        public bool CheckOnFocus {get;set;}

        private void CheckBoxGotFocus(object sender, RoutedEventArgs e)
        {
            // This reads the global commander rather than ScopedCommander. Toggling IsChecked
            // raises Checked or Unchecked, so CheckBox_Checked_1 and cbClick run before focus
            // moves.
            if (CheckOnFocus && SelnerelWPFGlobals.MainWindow_Commander.FromMe)
            {
                CheckBox.IsChecked = !CheckBox.IsChecked;
                if (ReturnToCommander)
                    SelnerelWPFGlobals.MainWindow_Commander.tbInput.Focus();
            }
        }

        private void Input_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click selects all text instead of a single word.
            Input.SelectAll();
        }
        #endregion
    }
}
