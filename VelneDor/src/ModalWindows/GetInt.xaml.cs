/*
 * Asks the user for an integer in a modal dialog owned by the main window, with the shared shader
 * shown behind it. Call seeds the dialog with the caller's value, shows it, and copies iUserInput
 * back through the ref parameter once it closes.
 */
using System.Windows;
using System.Windows.Input;

namespace VelneDor.ModalWindows {
    /// <summary>
    /// Interaction logic for GetInt.xaml
    /// </summary>
    public partial class GetInt : Window {
        public int iUserInput { get; set; }
        public static void Call(string sMessage, ref int iInput) {
            GetInt wMsg = new GetInt(sMessage, ref iInput);
            _ = wMsg.Input.Focus();
            // The value ShaderShow returns is passed unchanged to ShaderHide after the dialog
            // closes, so each show is paired with exactly one hide.
            bool DontClose = SelnerelWPFGlobals.ShaderShow();
            _ = wMsg.ShowDialog();
            SelnerelWPFGlobals.ShaderHide(DontClose);
            iInput = wMsg.iUserInput;
        }

        public GetInt(string sMessage, ref int iInput) {
            Owner = SelnerelWPFGlobals.MainWindow;
            iUserInput = iInput;
            DataContext = this;
            InitializeComponent();
            SizeToContent = SizeToContent.WidthAndHeight;
            tbInfo.Text = sMessage;
        }
        private void Button_Click(object sender, RoutedEventArgs e) {
            Close();
        }
        private void Input_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key==Key.Enter) {
                Close();
            }
        }
    }
}
