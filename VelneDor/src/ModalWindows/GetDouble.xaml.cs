/*
 * Runs a modal dialog that asks the user for a double. Call builds the window around the caller's
 * current value, shows the shader overlay for the time the dialog is open, and copies iUserInput
 * back into the ref argument once ShowDialog returns. Both the button and the Enter key simply
 * close the window, so whatever iUserInput holds at close is returned.
 */
using System.Windows;
using System.Windows.Input;

namespace VelneDor.ModalWindows
{
    /// <summary>
    /// Interaction logic for GetDouble.xaml
    /// </summary>
    public partial class GetDouble : Window
    {
        public double iUserInput { get;set; }
        public static void Call(string sMessage, ref double iInput)
        {
            GetDouble gdb = new GetDouble(sMessage, ref iInput);
            gdb.Input.Focus();
            // ShaderShow's result is handed to ShaderHide as its DoNotCollapse argument, so hiding
            // can follow the overlay's state from before the dialog.
            bool bInitialShaderState = SelnerelWPFGlobals.ShaderShow();
            gdb.ShowDialog();
            SelnerelWPFGlobals.ShaderHide(bInitialShaderState);

            iInput = gdb.iUserInput;
        }
        public GetDouble(string sMessage, ref double iInput)
        {
            Owner = SelnerelWPFGlobals.MainWindow;
            iUserInput = iInput;
            // DataContext is set before InitializeComponent so any bindings in the XAML resolve
            // against this window's own properties, such as iUserInput.
            this.DataContext = this;
            InitializeComponent();
            this.SizeToContent = SizeToContent.WidthAndHeight;
            tbInfo.Text = sMessage;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Input_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Close();
            }
        }
    }
}
