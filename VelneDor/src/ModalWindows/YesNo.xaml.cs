/*
 * Shows a modal yes/no prompt over the main window and reports whether Yes was clicked.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace VelneDor.ModalWindows
{
    public partial class YesNo
    {
        public string sUserInput { get; set; }
        /// <summary>
        /// Dispatcher.Invoke runs the dialog on the UI thread and blocks the caller until it
        /// closes, so Call can be used from a background thread.
        /// </summary>
        public static bool Call(string sMessage, double dWidth = 300)
        {
            bool result = false;
            System.Windows.Application.Current.Dispatcher.Invoke(delegate
            {
                var gShaderShowing = SelnerelWPFGlobals.ShaderShow();
                YesNo yn = new YesNo(sMessage);
                yn.bd.Width = dWidth;
                yn.ShowDialog();
                SelnerelWPFGlobals.ShaderHide(gShaderShowing);
                // Stays false unless the Yes handler ran, so closing the window by any other means
                // counts as No.
                result = yn.bResult;
            });
            return result;
        }
        bool bResult = false;
        public YesNo(string sMessage)
        {
            // Owning the window by the main window keeps the prompt above it.
            Owner = SelnerelWPFGlobals.MainWindow;
            InitializeComponent();
            SizeToContent = SizeToContent.WidthAndHeight;
            tbInfo.Text = sMessage;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            bResult = true;
            Close();
        }

        private void No_Click(object sender, RoutedEventArgs e)
        {
            bResult = false;
            Close();
        }

        /// <summary>
        /// Focus is set once content has rendered, so keyboard input starts on Yes.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            YesBtn.Focus();
        }
    }
}
