/*
 * A MouseFreeBase check box that joins the scoped commander on load and runs its click action when
 * checked. It toggles itself when focus arrives from the main window commander's label.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VelneDor.Controls
{
	public partial class MFCheckBox : MouseFreeBase
	{

		public MFCheckBox()
		{
			// Any existing Margin binding is dropped and replaced by a binding to this control's
			// own Margin path before the XAML is loaded.
			System.Windows.Data.BindingOperations.ClearBinding(this, FrameworkElement.MarginProperty);
			Binding marginBinding = new System.Windows.Data.Binding("Margin");
			marginBinding.Source = this;
			this.SetBinding(FrameworkElement.MarginProperty, marginBinding);
			InitializeComponent();
		}

		private void MFCheckBox_Loaded(object sender, RoutedEventArgs e)
		{
			if (AddToCommander) MouseFreeBase.ScopedCommander.AddMF(this); else OnPropertyChanged("AddToCommander");
		}

		private void CheckBox_Checked(object sender, RoutedEventArgs e)
		{
			DoCheckboxClick();
			if (UpdateLive) SelnerelWPFGlobals.UpdateLive();
		}

		private void Checkbox_GotFocus(object sender, RoutedEventArgs e)
		{
			// When focus is sent from the commander through a label, the box toggles instead of
			// just taking focus.
			if (SelnerelWPFGlobals.MainWindow_Commander.FromMe && SelnerelWPFGlobals.MainWindow_Commander.FromMFLabel)
			{
				IsChecked = !IsChecked;
				if (ReturnToCommander) SelnerelWPFUtils.FocusCommander();
			}
		}
	}
}
