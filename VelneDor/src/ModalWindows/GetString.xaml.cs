/*
 * Asks the user for a string in a modal dialog, either through the static Call or by constructing
 * the window and calling its own ShowDialog, which returns the entered text. Call runs the whole
 * exchange on the application dispatcher, so it can be used from a non-UI thread. The ref value is
 * copied into a local because a lambda cannot capture a ref parameter. Both routes wrap the modal
 * show in ShaderShow and ShaderHide.
 */
using System.Windows;
using System.Windows.Input;

namespace VelneDor.ModalWindows {
    /// <summary>
    /// Interaction logic for GetString.xaml
    /// </summary>
    public partial class GetString : Window {
        public string sUserInput { get; set; }
        public double MaxLength { get; set; }
        public static void Call(string sMessage, ref string sInput, double iLength = 100) {
            string temp = sInput;
            Application.Current.Dispatcher.Invoke(new System.Action(() =>
            {
                GetString wMsg = new GetString(sMessage, temp, iLength);
                _ = wMsg.Input.Focus();
                bool DontClose = SelnerelWPFGlobals.ShaderShow();
                _ = wMsg.ShowDialog();
                SelnerelWPFGlobals.ShaderHide(DontClose);
                temp = wMsg.sUserInput;
            }));
            sInput = temp;
        }
        public static readonly DependencyProperty DescriptionTextAlignmentProperty = DependencyProperty.Register("DescriptionTextAlignment", typeof(TextAlignment), typeof(GetString), new UIPropertyMetadata(TextAlignment.Center));
        public TextAlignment DescriptionTextAlignment {
            get => (TextAlignment)GetValue(DescriptionTextAlignmentProperty);
            set => SetValue(DescriptionTextAlignmentProperty, value);
        }
        public GetString(string sMessage, string sInput, double length) {
            Owner = SelnerelWPFGlobals.MainWindow;
            sUserInput = sInput;
            DataContext = this;
            MaxLength = length;
            InitializeComponent();
            SizeToContent = SizeToContent.WidthAndHeight;
            tbInfo.Text = sMessage;
        }

        /// <summary>
        /// Leaves sUserInput and MaxLength at their defaults of null and 0; this constructor is
        /// meant for use with the instance ShowDialog.
        /// </summary>
        public GetString(string sMessage) {
            Owner = SelnerelWPFGlobals.MainWindow;
            DataContext = this;
            InitializeComponent();
            SizeToContent = SizeToContent.WidthAndHeight;
            tbInfo.Text = sMessage;
        }
        /// <summary>
        /// Hides Window.ShowDialog, which returns bool?, and returns sUserInput instead; that stays
        /// null unless something sets it.
        /// </summary>
        public string ShowDialog() {
            bool DontClose = SelnerelWPFGlobals.ShaderShow();
            _ = base.ShowDialog();
            SelnerelWPFGlobals.ShaderHide(DontClose);
            return sUserInput;
        }
        private void Button_Click(object sender, RoutedEventArgs e) {
            Close();
        }
        private void Input_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Enter) {
                Close();
            }
        }
    }
}
