using System;
using System.Windows;
namespace VelneDor.ModalWindows
{
	/// <summary>
	/// Interaction logic for ProgressBar.xaml
	/// </summary>
	public partial class ProgressBar : Window
	{
		public ProgressBar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Kept empty because the XAML ContentRendered attribute requires this handler.
		/// </summary>
		private void Window_ContentRendered(object sender, EventArgs e)
		{

		}
	}
}
