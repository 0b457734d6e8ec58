/*
 * Shows modal message dialogs over the main window. Both static entry points build a window, fill
 * the title and text blocks, dim the owner with the shader and then show it, and pass the shader
 * result back to ShaderHide once the dialog closes. The window is its own binding source.
 * CallDontShowAgain keeps the "don't show again" panel and returns the DontShowAgain value as it
 * stands after the dialog closes.
 */
using System.ComponentModel;
using System.Windows;
using GardeRen;
namespace VelneDor.ModalWindows
{
	/// <summary>
	/// Interaction logic for MessageWindow.xaml
	/// </summary>
	public partial class MessageWindow : Window, INotifyPropertyChanged
	{
		public string _sIAgree;
		public string sIAgree
		{
			get { return _sIAgree; }
			set { _sIAgree = value.UpperCase(); OnPropertyChanged("sIAgree"); }
		}
		public bool DontShowAgain { get; set; }
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}

		public static void Call(string Title, string Message)
		{
			var window = new MessageWindow
			{
				Owner = SelnerelWPFGlobals.MainWindow
			};
			// The value ShaderShow returns is handed back to ShaderHide after the dialog closes.
			var ShaderActive = SelnerelWPFGlobals.ShaderShow();
			// A plain message has no opt-out, so the panel is collapsed here and left visible in
			// CallDontShowAgain.
			window.DontShowAgainPanel.Visibility = Visibility.Collapsed;
			window.tbDesc.Text = Message;
			window.TBTitle.Text = Title;
			window.ShowDialog();
			SelnerelWPFGlobals.ShaderHide(ShaderActive);
		}

		public static bool CallDontShowAgain (string Title, string Message, bool InitialValue)
		{
			var window = new MessageWindow
			{
				Owner = SelnerelWPFGlobals.MainWindow,
				DontShowAgain = InitialValue
			};
			var ShaderActive = SelnerelWPFGlobals.ShaderShow();
			// DontShowAgain is an auto-property that raises no change event, so the initial value
			// is announced here by hand for anything bound to it.
			window.OnPropertyChanged("DontShowAgain");
			window.tbDesc.Text = Message;
			window.TBTitle.Text = Title;
			window.ShowDialog();
			SelnerelWPFGlobals.ShaderHide(ShaderActive);
			return window.DontShowAgain;
		}
		public MessageWindow()
		{
			// The window becomes its own binding source before InitializeComponent runs.
			DataContext = this;
			InitializeComponent(); 
		}

		private void Continue_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void tbDesc_Scroll(object sender, System.Windows.Controls.Primitives.ScrollEventArgs e)
		{

		}
	}
}
