/*
 * A numeric entry field built on MouseFreeBase. On load it registers with ScopedCommander (or
 * raises a change notification for AddToCommander), hooks focus-loss handlers, and may replace the
 * inner Input box's XAML bindings with bindings to this control's own Data and Override properties
 * through converters. Key, click and mouse handlers then send focus either back to the commander's
 * input box or on with a tab step, depending on ReturnToCommander and ScopedCommander.FromMe.
 * OverFlowPresent recolours a marker and rewrites the tooltip to show whether an overflow
 * statement is used or only available.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using GardeRen;

namespace VelneDor.Controls
{
    /// <summary>
    /// Interaction logic for MFNum.xaml
    /// </summary>
    public partial class MFNum : MouseFreeBase
    {
        public MFNum()
        {
            // Runs before InitializeComponent, so whatever it sets up is in place before the XAML
            // content is created.
            this.CustomBindings();
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to true when the XAML does not set it.
        /// </summary>
        public static readonly DependencyProperty DontShowZerosProperty =
            DependencyProperty.Register("DontShowZeros", typeof(bool), typeof(MFNum),
            new PropertyMetadata(true));

        private void MFNum_Loaded(object sender, RoutedEventArgs e)
        {
            if (AddToCommander)
            {
                ScopedCommander.AddMF(this);
            }
            else
            {
                OnPropertyChanged(nameof(AddToCommander));
            }


            // Loaded runs again when the field is loaded again, so each handler is taken off
            // before it is attached.
            this.Input.LostFocus -= Input_LostFocus;
            this.Input.LostFocus += Input_LostFocus;

            // Hooks the control's own LostFocus rather than Input's; the routed event bubbles up
            // from Input, so leaving the box triggers it.
            if (UpdateLive)
            {
                this.LostFocus -= Input_LostFocusUpdateLive;
                this.LostFocus += Input_LostFocusUpdateLive;
            }

            // Each binding below is cleared and rebuilt with Source set to this control, so its
            // path resolves against the field itself rather than its DataContext. The control is
            // passed as ConverterParameter.
            if (OverrideMode)
            {
                BindingOperations.ClearBinding(this.Input, TextBox.TextProperty);
                Binding myBinding = new Binding("Data")
                {
                    Converter = new MFOverrideConverter(),
                    ConverterParameter = this,
                };
                // PropertyChanged writes every keystroke back to Data; the TextBox default would
                // wait until focus leaves.
                myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                myBinding.Source = this;
                Input.SetBinding(TextBox.TextProperty, myBinding);

                BindingOperations.ClearBinding(this.Input, TextBox.ForegroundProperty);
                // Foreground and background both follow Override, so the box recolours whenever
                // Override changes.
                myBinding = new Binding("Override")
                {
                    Converter = new MFOverrideForegroundConverter(),
                    ConverterParameter = this,
                };
                myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                myBinding.Source = this;
                Input.SetBinding(TextBox.ForegroundProperty, myBinding);

                BindingOperations.ClearBinding(this.Input, TextBox.BackgroundProperty);
                myBinding = new Binding("Override")
                {
                    Converter = new MFOverrideBackgroundConverter(),
                    ConverterParameter = this,
                };
                myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                myBinding.Source = this;
                Input.SetBinding(TextBox.BackgroundProperty, myBinding);
            }
            else
            {
                // With "N0" the text binding declared in XAML stays. Any other format, for example
                // "N2", swaps it for one through NullAndNum.
                if (NumFormat != "N0")
                {
                    BindingOperations.ClearBinding(this.Input, TextBox.TextProperty);
                    Binding myBinding = new Binding("Data")
                    {
                        Converter = new NullAndNum(),
                        ConverterParameter = this,
                    };
                    myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBinding.Source = this;
                    Input.SetBinding(TextBox.TextProperty, myBinding);
                }
            }
        }

        /// <summary>
        /// true gives a light green marker and a "has been used" tooltip; false gives aqua and "is
        /// available".
        /// </summary>
        public void OverFlowPresent(bool input)
        {
            if (input)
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

        /// <summary>
        /// DoClick runs before any focus change. A sender whose exact type is Button always returns
        /// focus to the commander; subclasses of Button do not match.
        /// </summary>
        public void Button_Click(object sender, RoutedEventArgs e)
        {
            DoClick(e);
            if ((ButtonIsPrimary && ReturnToCommander && ScopedCommander.FromMe) ||
                    (sender.GetType() == typeof(Button)))
            {
                SelnerelWPFUtils.FocusCommander();
            }
            else if (ButtonIsPrimary && !ReturnToCommander)
            {
                (sender as MFNum).Input.Focus();
                SelnerelWPFUtils.Tab();
            }
        }

        private void Input_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            
            // Return or Down goes back to the commander's input box only when the commander
            // started this and ReturnToCommander is set. Otherwise Return moves on with a tab step
            // and Down is left to the TextBox.
            if (( e.Key == Key.Return || e.Key == Key.Down) && ScopedCommander.FromMe && ReturnToCommander)
            {
                e.Handled = true;
                ScopedCommander.tbInput.Focus();
            }
            else if (e.Key == Key.Return)
            {
                e.Handled = true;
                SelnerelWPFUtils.Tab();
            }
        }

        private void Input_GotFocus(object sender, RoutedEventArgs e)
        {
            FocusEvent(e);
            // Selecting everything lets typed input replace the current value instead of appending
            // to it.
            Input.SelectAll();
        }

        private bool IsDesign { get { return System.ComponentModel.DesignerProperties.GetIsInDesignMode(this); } }

        private void Input_LostFocus(object sender, RoutedEventArgs e)
        {
            ExitEvent(e);
            

        }

        private void Input_LostFocusUpdateLive(object sender, RoutedEventArgs e)
        {
            SelnerelWPFGlobals.UpdateLive(); 
        }

        private void Input_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (InputHasClick)
            {
                // Capturing the mouse makes sure the matching MouseUp reaches this control even if
                // the pointer has left it.
                this.CaptureMouse();
            }
        }

        private void Input_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if(InputHasClick)
            {
                this.ReleaseMouseCapture();
                // The click fires only if the pointer is still over the control when released, so
                // dragging off cancels it.
                if (this.IsMouseOver) DoClick(e);
            }
        }

        /// <summary>
        /// CLR wrapper over DontShowZerosProperty.
        /// </summary>
        public bool DontShowZeros
        {
            get { return (bool)GetValue(DontShowZerosProperty); }
            set { SetValue(DontShowZerosProperty, value); }
        }
    }
}
