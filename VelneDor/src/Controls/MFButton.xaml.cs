/*
 * A MouseFreeBase button that registers itself with the scoped commander when loaded. After a
 * click, it sends focus either back to the commander or on to the next control.
 */
using System.Windows;
using System.Windows.Controls;

namespace VelneDor.Controls
{
	//this helps us achieve MouseFree control from commander
	//we also use the Mouse_Free class to implement this
	//although this class is a stand alone button class

	public partial class MFButton : MouseFreeBase
	{
		public static readonly DependencyProperty ButtonVisibilityProperty = DependencyProperty.Register("ButtonVisibility", typeof(Visibility), typeof(MFButton), new UIPropertyMetadata(Visibility.Visible));
		public Visibility ButtonVisibility
		{
			get { return (Visibility)GetValue(ButtonVisibilityProperty); }
			set { SetValue(ButtonVisibilityProperty, value); }
		}
		public static readonly DependencyProperty ButtonEnabledProperty = DependencyProperty.Register("ButtonEnabled", typeof(bool), typeof(MFButton), new PropertyMetadata(true));
		public bool ButtonEnabled
		{
			get { return (bool)GetValue(ButtonEnabledProperty); }
			set { SetValue(ButtonEnabledProperty, value); }
		}

		public MFButton()
		{
			// CustomBindings runs before InitializeComponent, so it runs before the XAML content
			// is built.
			CustomBindings();
			InitializeComponent();
		}

		private void MFButton_Loaded(object sender, RoutedEventArgs e)
		{
			// The button registers if either AddToCommander or AddButtonToCommander is set;
			// otherwise only a change notification for AddToCommander is raised.
			if (AddToCommander || AddButtonToCommander)
				MouseFreeBase.ScopedCommander.AddMF(this);
			else
				OnPropertyChanged("AddToCommander");
		}

		public void Button_Click(object sender, RoutedEventArgs e)
		{
			// A disabled button skips its action but still moves focus.
			if (IsEnabled)
				DoClick(e);
			// GetType equality matches only a plain Button, not a subclass, and such a sender
			// always returns focus to the commander. The else branch needs the sender to be an
			// MFButton and focuses its inner button first, so that Tab moves on from there.
			if ((ButtonIsPrimary && ReturnToCommander && MouseFreeBase.ScopedCommander.FromMe) || sender.GetType() == typeof(Button))
			{
				SelnerelWPFUtils.FocusCommander();
			}
			else if (ButtonIsPrimary && !ReturnToCommander)
			{
				(sender as MFButton).TheButton.Focus();
				SelnerelWPFUtils.Tab();
			}
		}
	}
}
