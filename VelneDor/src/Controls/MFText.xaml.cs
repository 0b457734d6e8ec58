/*
 * A text entry field on MouseFreeBase. Its load, key and focus handling matches MFNum: the
 * lost-focus handler is attached without duplicates, it registers with the commander, and
 * Return/Down go to the commander or tab on. A real Button click opens the button's context menu
 * when it has one, and otherwise sends focus to the commander or onward. On leaving the box in
 * date mode, the text is rewritten through DateFormatDefault.
 */
using System.Windows;
using System.Windows.Input;
using VelneDor;
using GardeRen;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;

namespace VelneDor.Controls
{
    /// <summary>
    /// Interaction logic for MFText.xaml
    /// </summary>
    public partial class MFText : MouseFreeBase
    {
        public MFText()
        {
            this.CustomBindings();
            InitializeComponent();
        }

        /// <summary>
        /// As in MFNum, the handler is taken off before it is attached, so repeat loads add no
        /// duplicate.
        /// </summary>
        private void MFText_Loaded(object sender, RoutedEventArgs e)
        {
            
            this.Input.LostFocus -= Input_LostFocus;
            this.Input.LostFocus += Input_LostFocus;
            if (AddToCommander)
            {
                ScopedCommander.AddMF(this);
            } else
            {
                OnPropertyChanged(nameof(AddToCommander));
            }
        }

        public void Button_Click(object sender, RoutedEventArgs e)
        {
            DoClick(e);
            // The context menu takes priority. The menu is enabled and anchored below TheButton
            // before being opened. The Button check in the next branch only applies when there is
            // no menu.
            if (sender.GetType() == typeof(Button) && TheButton.ContextMenu != null)
            {
                TheButton.ContextMenu.IsEnabled = true;
                TheButton.ContextMenu.PlacementTarget = TheButton;
                TheButton.ContextMenu.Placement = PlacementMode.Bottom;
                TheButton.ContextMenu.IsOpen = true;
            }
            else if ((ReturnToCommander && ScopedCommander.FromMe) || (sender.GetType() == typeof(Button)))
            {
                SelnerelWPFUtils.FocusCommander();
            }
            else if (!ReturnToCommander)
            {
                (sender as MFText).Input.Focus();
                SelnerelWPFUtils.Tab();

            }
        }

        private void Input_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            if ((e.Key == Key.Return || e.Key == Key.Down)  && ScopedCommander.FromMe && ReturnToCommander)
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
            Input.SelectAll();
        }

        private void Input_LostFocus(object sender, RoutedEventArgs e)
        {
            ExitEvent(e);
            // ExitEvent runs before the date rewrite, so it sees the text exactly as typed.
            if (DateMode) Input.Text = SelnerelUtils.DateFormatDefault(Input.Text, b21stCent);
        }

        private void ButtonGotFocus(object sender, RoutedEventArgs e)
        {
            // Passing this as sender rather than the Button skips the context-menu branch of
            // Button_Click. This condition reads the main window's commander, while Button_Click
            // checks ScopedCommander.
            if(SelnerelWPFGlobals.MainWindow_Commander.FromMe && 
                (SelnerelWPFGlobals.MainWindow_Commander.FromMFLabel || ClickOnFocus))  Button_Click(this, e);
        }
    }
}
