/*
 * Shows a list of strings in a modal window and returns the chosen one. A double-click on an item
 * stores it and closes the window. Typing CharacterRange characters into tbInput selects the first
 * item whose leading characters match the input in upper case, then raises a synthetic
 * double-click. Escape, Divide or OemQuestion closes with an empty string. Closing any other way
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GardeRen;
namespace VelneDor.ModalWindows
{
	/// <summary>
	/// Interaction logic for SelectionList.xaml
	/// </summary>
	public partial class SelectionList : Window, INotifyPropertyChanged
	{
		private string sSelected;
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
		/// <summary>
		/// CharacterRange is set in the initializer, after the constructor has run and before the
		/// dialog opens.
		/// </summary>
		public static string Call(string sTitle, List<string> MyList, int CharacterRange = 2)
		{
			SelectionList window = new SelectionList(MyList)
			{
				Title = sTitle,
				CharacterRange = CharacterRange
			};
			// This calls the class's own string-returning ShowDialog, not Window.ShowDialog.
			return window.ShowDialog();
		}
		public List<string> TempList = new List<string>();
		int CharacterRange = 2;
		public SelectionList(List<string> MyList)
		{

			Owner = SelnerelWPFGlobals.MainWindow;
			InitializeComponent();
			lb.ItemsSource = MyList;
		}

		private void lb_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Only double-clicks on item text, or the synthetic event whose source is this window,
			// count as a choice.
			if (e.OriginalSource.GetType() == typeof(TextBlock) || e.OriginalSource.GetType() == typeof(SelectionList))
			{
				if (lb.SelectedItem == null)
					return;
				sSelected = lb.SelectedItem.ToString();
				Close();

			}

		}

		public string ShowDialog()
		{
			// Focus goes to the input box so that typing starts the prefix search at once.
			tbInput.Focus();
			var ShaderActive = SelnerelWPFGlobals.ShaderShow(); 
			base.ShowDialog();
			SelnerelWPFGlobals.ShaderHide(ShaderActive);
			return sSelected;
		}


		private void tbInput_TextChanged_1(object sender, TextChangedEventArgs e)
		{
			var charRange = CharacterRange;
			// The match fires only when the length equals CharacterRange exactly. With 2, typing
			// "ab" gives "AB", and the box is cleared for the next try.
			if (this.tbInput.Text.Length == charRange)
			{
				var myInput = this.tbInput.Text.ToUpper();
				this.tbInput.Text = "";
				try
				{
					foreach (string item in lb.Items)
					{
						if (item.Left(charRange) == myInput)
						{

							lb.SelectedIndex = lb.Items.IndexOf(item);
							var timestamp = new TimeSpan(DateTime.Now.Ticks).Milliseconds;
							var MyMouseargs = new MouseButtonEventArgs(Mouse.PrimaryDevice, timestamp, MouseButton.Left);
							MyMouseargs.RoutedEvent = Control.MouseDoubleClickEvent;
							MyMouseargs.Source = this; // Or any IInputElement
							lb.RaiseEvent(MyMouseargs); // Fake the event

							// Only the first matching item is chosen.
							break;
						}
					}
				}
				catch (Exception ee)
				{
					MessageBox.Show(ee.Message);
					this.tbInput.Text = "";
				}
			}
		}

		private void tbInput_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if ((e.Key == Key.Escape) || (e.Key == Key.Divide) || (e.Key == Key.OemQuestion))
			{
				// An empty string tells a cancel apart from a plain close, which returns null.
				sSelected = "";
				Close();
			}
		}
	}
}
