/*
 * Modal dialog that asks for a from date and a thru date under a title the caller supplies. The
 * static Call sets the owner and the century option, then loads both dates through the property
 * setters. It shows the dialog between ShaderShow and ShaderHide, then copies the dates back and
 * returns bResult.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GardeRen;

namespace VelneDor.ModalWindows
{
  /// <summary>
  /// Interaction logic for GetDateRange.xaml
  /// </summary>
  public partial class GetDateRange : Window, INotifyPropertyChanged
  {
    private string datefrom;
    private string datethru;

    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged(string name)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(name));
    }

    /// <summary>
    /// Must be set before DateFrom or DateThru, because each setter passes it to DateFormatDefault.
    /// Call sets it in the object initializer for this reason.
    /// </summary>
    public bool Force20Century { get; set; }

    public string DateFrom
    {
      get
      {
        return datefrom;
      }
      set
      {
        // The setter raises no PropertyChanged, so bound controls see a new value only when
        // OnPropertyChanged is called.
        datefrom = SelnerelUtils.DateFormatDefault(value, Force20Century);
      }
    }
    public string DateThru
    {
      get
      {
        return datethru;
      }
      set
      {
        datethru = SelnerelUtils.DateFormatDefault(value, Force20Century);
      }
    }

    /// <summary>
    /// Stays false unless the button or Return in tbOveride closes the window.
    /// </summary>
    public bool bResult = false;
    public GetDateRange()
    {
      InitializeComponent();
    }
    public static bool Call(string sTitle, ref string date1, ref string date2, bool force20Century = false)
    {
      var wnd = new GetDateRange()
      {
        Owner = SelnerelWPFGlobals.MainWindow,
        Force20Century = force20Century
      };

      wnd.Label1.Content = sTitle;
      wnd.DateFrom = date1;
      wnd.DateThru = date2;
      // Needed because the setters above do not send notifications.
      wnd.OnPropertyChanged("DateFrom");
      wnd.OnPropertyChanged("DateThru");
      wnd.tbTPAmount.Focus();
      SelnerelWPFGlobals.ShaderShow();
      wnd.ShowDialog();
      SelnerelWPFGlobals.ShaderHide();
      // The dates are written back even when bResult is false.
      date1 = wnd.DateFrom;
      date2 = wnd.DateThru;
      return wnd.bResult;
    }
    private void Button_Click(object sender, RoutedEventArgs e)
    {
      bResult = true;
      Close();
    }

    private void tbOveride_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key.Equals(Key.Return))
      {
        bResult = true;
        Close();
      }
    }

    private void tbTPAmount_KeyDown(object sender, KeyEventArgs e)
    {
      // Here Return moves focus to the next control instead of closing the dialog.
      if (e.Key == Key.Return)
          SelnerelWPFUtils.Tab();
    }

    private void tbTPAmount_GotFocus(object sender, RoutedEventArgs e)
    {
      (sender as TextBox).SelectAll();
    }
  }

}
