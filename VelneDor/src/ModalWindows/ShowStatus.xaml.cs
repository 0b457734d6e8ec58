/*
 * Displays a status message, optionally with a progress bar, while the caller does other work. The
 * shader is shown in the constructor and hidden only in Window_Closed, so every instance must be
 * closed. Update, UpdateBar and ShowProgressBar go through the window's dispatcher so that other
 * threads can call them.
 */
using System.Windows;

namespace VelneDor.ModalWindows {
    /// <summary>
    /// Interaction logic for ShowStatus.xaml
    /// </summary>
    public partial class ShowStatus : Window {
        /// <summary>
        /// Keeps the ShaderShow result from construction so that Window_Closed can pass it to
        /// ShaderHide.
        /// </summary>
        private readonly bool DontClose;
        public Visibility visProgress { get; set; } = Visibility.Collapsed;

        public ShowStatus(string sMessage) {
            DontClose = SelnerelWPFGlobals.ShaderShow();
            Owner = SelnerelWPFGlobals.MainWindow;
            DataContext = this;
            InitializeComponent();
            SizeToContent = SizeToContent.WidthAndHeight;
            tbInfo.Text = sMessage;
        }
        public void Update(string sUpdateText) {
            Dispatcher.Invoke(new System.Action(() =>
            {
                tbInfo.Text = sUpdateText;
            }));
        }
        public void UpdateBar(int iValue) {
            Dispatcher.Invoke(new System.Action(() =>
            {
                prgBar.Value = iValue;
            }));
        }
        public void ShowProgressBar() {
            Dispatcher.Invoke(new System.Action(() =>
            {
                prgBar.Visibility = Visibility.Visible;
            }));
        }
        private void Window_Closed(object sender, System.EventArgs e) {
            SelnerelWPFGlobals.ShaderHide(DontClose);
        }
    }
}
