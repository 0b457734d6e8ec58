/*
 * Shows a message in a modal dialog with an OK button, dimming the application with the shared
 * shader while it is open. Call runs on the application dispatcher, so a caller on another thread
 * blocks until the user closes the dialog.
 */
using System.Windows;

namespace VelneDor.ModalWindows {
	/// <summary>
	/// Interaction logic for ShaderMessage.xaml
	/// </summary>
	public partial class ShaderMessage : Window {
        public static void Call(string sMessage, double? Width = null) {
            Application.Current.Dispatcher.Invoke(new System.Action(() => {
                ShaderMessage atShow = new ShaderMessage(sMessage, Width);
                _ = atShow.btnOK.Focus();
                bool DontClose = SelnerelWPFGlobals.ShaderShow();
                _ = atShow.ShowDialog();
                SelnerelWPFGlobals.ShaderHide(DontClose);
            }));
        }
        public ShaderMessage(string sMessage, double? Width = null) {
            Window MainWindow = SelnerelWPFGlobals.MainWindow;
            // Owner is set only when the main window is visible, because WPF throws if a window's
            // owner has not been shown yet.
            if(MainWindow.IsVisible)
                Owner = MainWindow;
            InitializeComponent();
            if (Width.HasValue) {
                bd.Width = Width.Value;
            }
            SizeToContent = SizeToContent.WidthAndHeight;
            tbInfo.Text = sMessage;
        }

        private void Button_Click(object sender, RoutedEventArgs e) {
            Close();
        }
    }
}
