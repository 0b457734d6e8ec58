/*
 * Modal window that records which of its two buttons closed it, so the caller can read OkClicked
 * or CancelClicked after it closes.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace VelneDor.ModalWindows
{
  /// <summary>
  /// Interaction logic for CheckBoxSelectionGrid.xaml
  /// </summary>
  public partial class CheckBoxSelectionGrid : Window
  {
    /// <summary>
    /// Both flags stay false if the window is closed any other way, such as from its title bar.
    /// </summary>
    public bool OkClicked { get; set; }
    public bool CancelClicked { get; set; }
    public CheckBoxSelectionGrid()
    {
      InitializeComponent();
    }
    private void OkClick(object sender, RoutedEventArgs e)
    {
      OkClicked = true;
      Close();
    }
    private void CancelClick(object sender, RoutedEventArgs e)
    {
      CancelClicked = true;
      Close();
    }
  }
}
