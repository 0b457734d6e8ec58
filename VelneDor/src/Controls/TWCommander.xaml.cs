/*
 * Lets the user drive a screen from the keyboard: controls are registered under numeric codes, and
 * typing a code into tbInput clicks, focuses or toggles the matching control. The Add methods
 * share MFText and iterator. Each control is keyed by a zero-padded code, three digits in hundred
 * mode and two otherwise, and the code is written into its caption unless the caption already
 * shows one. Clear begins each set of registrations: it empties the map, restarts the count,
 * decides hundred mode and moves SpecialKeyDown handlers into SKDTemp. PageUp and PageDown scroll
 * a ScrollViewer found in the main window's content.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using GardeRen;

namespace VelneDor.Controls
{
    /// <summary>
    /// Interaction logic for TWCommander.xaml
    /// </summary>
    public partial class TWCommander : UserControl
    {
        /// <summary>
        /// Maps each code as typed, for example "07" or "007" in hundred mode, to its registered
        /// control; tbInput_TextChanged_1 looks codes up here by exact string, so a key only
        /// matches typed text with the same padding.
        /// </summary>
        public Dictionary<string, object> MFText = new Dictionary<string, object>();
        /// <summary>
        /// Next automatic code; starts at 1, is reset by Clear, and any code already in MFText is
        /// skipped before use.
        /// </summary>
        public int iterator = 1;

        /// <summary>
        /// One-shot request read by Clear: when set, the next Clear turns hundred mode on and
        /// resets this flag, so the Clear after that turns hundred mode off again.
        /// </summary>
        public bool EnableHundred = false;
        /// <summary>
        /// Three-digit mode: codes run 001, 002 and so on, the input box waits for three
        /// characters, and captions get a three-digit prefix.
        /// </summary>
        public bool hundred = false;

        // Uses a Dependency Property so that it can bind to our Controls items propreties
        public static readonly DependencyProperty HideExtrasProperty =
            DependencyProperty.Register("HideExtras", typeof(Boolean), typeof(TWCommander),
                new PropertyMetadata(false));

        public bool HideExtras
        {
            get { return (bool)GetValue(HideExtrasProperty); }
            set { SetValue(HideExtrasProperty, value); }
        }



        /// <summary>
        /// ScrollViewer that PageUp and PageDown act on; it is found lazily by EnumVisual on first
        /// use and dropped by Clear, so the next screen is searched again.
        /// </summary>
        ScrollViewer CurrentScroller = null;

        bool _FormatTesting = false;

        /// <summary>
        /// Set true only when a typed code focuses an MFLabel's target, and reset to false on every
        /// successful lookup.
        /// </summary>
        public bool FromMFLabel = false;
        /// <summary>
        /// Stays true from a code lookup that handled an MF control until tbInput regains focus or
        /// Clear runs.
        /// </summary>
        public bool FromMe = false;

        public TWCommander()
        {
            InitializeComponent();

            
        }

        public bool FormatTesting
        {
            get {
                return _FormatTesting;
            }
            // Setting true restyles TheBorder as a flat grey strip with a top line and clears
            // TWLine's background; setting false only stores the flag and leaves that styling in
            // place.
            set { _FormatTesting = value;
                if (value)
                {
                    TheBorder.BorderThickness = new Thickness(0, 2, 0, 0);
                    TheBorder.CornerRadius = new CornerRadius(0);
                    TheBorder.BorderBrush = Brushes.DarkSlateGray;
                    TheBorder.Background = Brushes.LightGray;
                    TWLine.Background = Brushes.Transparent;
                }
             
            }
        }

        public string LabelText
        {
            get { return lblDesc.Content.ToString(); }
            set { lblDesc.Content = value; }
        } 
        /// <summary>
        /// Registers a control that shows its code through MFNumberText. In two-digit mode the text
        /// "[00]" means no preset code, so the next free code is taken: with "01" and "02" taken
        /// and iterator at 1, the loop reaches 3, registers "03" and shows "[03]". Any other text
        /// keeps its own number and moves iterator one past it. A duplicate code makes
        /// Dictionary.Add throw; the exception is swallowed, so that control is not registered.
        /// </summary>
        public void AddMF(MouseFreeBase mfb)
        {
            if(hundred)
            {
                MFText.Add(iterator.ToString().PadLeft(3, '0'), mfb);
                mfb.MFNumberText = "[" + iterator.ToString().PadLeft(3, '0') + "]";
            }
            else
            {
                if(mfb.MFNumberText != "[00]")
                {
                    var str = SelnerelUtils.NumOnly(mfb.MFNumberText);
                    try
                    {
                        MFText.Add(str.PadLeft(2, '0'), mfb);
                        iterator = str.ToInt() + 1;
                    }
                    catch
                    { }
                    // Returns early so the shared increment and the 99 skip below do not apply; on
                    // success iterator already points one past the preset number.
                    return;
                }

                while (MFText.ContainsKey(iterator.ToString().PadLeft(2, '0')))
                { iterator++; }

                MFText.Add(iterator.ToString().PadLeft(2, '0'), mfb);
                mfb.MFNumberText = "[" + iterator.ToString().PadLeft(2, '0') + "]";
            }

            iterator++;
            // Code 99 is never handed out here, because typing 99 clicks cButton instead of
            // looking a code up; after registering "98", iterator goes to 99 and then to 100.
            if (iterator == 99) iterator++;

        }


     


        /// <summary>
        /// Same scheme as AddMF, but the code is prefixed to Description.Content, so "Save" becomes
        /// "[04] Save". A preset bracketed code of two or three digits is found by the regex and
        /// registered as it stands. In that case iterator advances by one only, instead of jumping
        /// past the preset number, and a duplicate is dropped silently. Nothing in this method
        /// skips 99.
        /// </summary>
        public void AddMetro(MouseFreeMetro obj)
        {
            

            if (hundred)
            {
                MFText.Add(iterator.ToString().PadLeft(3, '0'), obj);
                obj.Description.Content = "[" + iterator.ToString().PadLeft(3, '0') + "] " + obj.Description.Content;
            }
            else
            {
                var match = System.Text.RegularExpressions.Regex.Match(obj.Description.Content.ToString(), @"(\[\d{2,3}\])");
                if(match.Success)
                {
                    try
                    {
                        MFText.Add(SelnerelUtils.NumOnly(match.Value).PadLeft(2, '0'), obj);
                        iterator++;
                    }
                    catch
                    { }
                    return;
                }
              

                // Skips codes that preset numbers have already taken, as AddMF does.
                while (MFText.ContainsKey(iterator.ToString().PadLeft(2, '0')))
                { iterator++; }
                MFText.Add(iterator.ToString().PadLeft(2, '0'), obj);
                obj.Description.Content = "[" + iterator.ToString().PadLeft(2, '0') + "] " + obj.Description.Content;
            }
            iterator++;

        }

       

        /// <summary>
        /// Registers a MouseFreeButton only when its caption already carries a bracketed code. The
        /// caption and iterator are left unchanged, and automatic codes assigned later still avoid
        /// this code, because the other Add methods skip keys already in MFText. In hundred mode
        /// the button is not registered.
        /// </summary>
        public void AddMFButton(MouseFreeButton obj)
        {
            if (hundred)
            {
            }
            else
            {
                var match = System.Text.RegularExpressions.Regex.Match(obj.MFButton.Content.ToString(), @"(\[\d{2,3}\])");
                if (match.Success)
                {
                    var str = SelnerelUtils.NumOnly(match.Value);

                    // Checking first keeps Dictionary.Add from throwing; a code that is already
                    // taken stays with its first owner.
                    if (!MFText.ContainsKey(str))
                    {
                        MFText.Add(str.PadLeft(2, '0'), obj);
                    }
                    else
                    {

                    }

                }
                else
                {

                }

            }

        }

        /// <summary>
        /// Registers a plain Button and prefixes its Content with the code, as AddMetro does. Here
        /// a duplicate preset code is not caught, so the ArgumentException from Dictionary.Add
        /// reaches the caller.
        /// </summary>
        public void AddButton(Button obj)
        {


            if (hundred)
            {
                MFText.Add(iterator.ToString().PadLeft(3, '0'), obj);
                obj.Content = "[" + iterator.ToString().PadLeft(3, '0') + "] " + obj.Content;
            }
            else
            {
                // A caption that already has a bracketed number is registered under the number it
                // shows, and automatic codes skip the codes taken so.
                var match = System.Text.RegularExpressions.Regex.Match(obj.Content.ToString(), @"(\[\d{2,3}\])");
                if (match.Success)
                {
                    MFText.Add(SelnerelUtils.NumOnly(match.Value).PadLeft(2, '0'), obj);
                    iterator++;
                    return;
                }

                while (MFText.ContainsKey(iterator.ToString().PadLeft(2, '0')))
                { iterator++; }
                MFText.Add(iterator.ToString().PadLeft(2, '0'), obj);
                obj.Content = "[" + iterator.ToString().PadLeft(2, '0') + "] " + obj.Content;
            }
            iterator++;

        }



        /// <summary>
        /// Acts as soon as the box holds exactly one code's worth of characters. The typed text is
        /// saved and the box is emptied first. Emptying it raises this handler again with empty
        /// text, which falls into the else branch and does nothing. A code that is not in MFText is
        /// discarded. Control types are compared exactly, so a subclass of a listed type matches
        /// none of the branches.
        /// </summary>
        private void tbInput_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            int codeLength = 2;
            if (hundred)
                codeLength = 3;

            if (tbInput.Text.Length == codeLength)
            {
                var text = tbInput.Text;
                tbInput.Text = "";
                // In two-digit mode "99" is reserved for cButton rather than looked up, which is
                // why AddMF and AddText skip 99.
                if (text == "99")
                {
                    cButton.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                }
                else
                {

                    if (MFText.ContainsKey(text))
                    {
                        FromMFLabel = false;
                        var controlType = MFText[text].GetType();

                        if (controlType == typeof(MFText))
                        {
                            FromMe = true;
                            var h = (MFText)MFText[text];
                            if (h.ButtonIsPrimary) h.Button_Click(h, e);
                            else
                            {
                                h.Input.Focus();
                                if (!h.InputIsTabStop) SelnerelWPFUtils.Tab();
                            }
                        }
                        else if (controlType == typeof(MFNum))
                        {
                            FromMe = true;
                            var h = (MFNum)MFText[text];
                            if (h.ButtonIsPrimary)
                            {
                                h.Button_Click(h, e);
                            }
                            else
                            {
                                h.Input.Focus();
                                if (!h.InputIsTabStop) SelnerelWPFUtils.Tab();
                            }
                        }
                        else if (controlType == typeof(MFButton))
                        {
                            FromMe = true;
                            var h = (MFButton)MFText[text];
                            h.Button_Click(h, e);
                        }
                        else if (controlType == typeof(MFMetro))
                        {
                            FromMe = true;
                            var h = (MFMetro)MFText[text];
                            h.Button_Click(h, e);
                        }
                        else if (controlType == typeof(MFMetro2))
                        {
                            FromMe = true;
                            var h = (MFMetro2)MFText[text];
                            h.Button_Click(h, e);
                        }
                        else if (controlType == typeof(MFMetro3))
                        {
                            FromMe = true;
                            var h = (MFMetro3)MFText[text];
                            h.Button_Click(h, e);
                        }
                        else if (controlType == typeof(MFCheckBox))
                        {
                            FromMe = true;
                            var h = (MFCheckBox)MFText[text];
                            // Only a visible, enabled checkbox is toggled, so a hidden or disabled
                            // one ignores its code.
                            if (h.IsVisible && h.IsEnabled) h.IsChecked = !h.IsChecked;
                        }
                        else if (controlType == typeof(MFLabel))
                        {
                            FromMe = true;
                            FromMFLabel = true;
                            var h = (MFLabel)MFText[text];
                            h.FocusTarget.Focus();
                            SelnerelWPFUtils.Tab();
                        }
                        else if (controlType == typeof(MouseFreeObject))
                        {
                            FromMe = true;
                            var h = (MouseFreeObject)MFText[text];
                            // Focus goes to its first focusable part, so that part's GotFocus
                            // handlers see FromMe.
                            h.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                        }

                        // A second, separate check covers the MouseFree wrappers and plain Buttons
                        // registered by AddMetro, AddMFButton and AddButton. These are clicked by
                        // raising ClickEvent, on the wrappers only when their inner button is
                        // enabled, and they leave FromMe unchanged.
                        if (MFText[text].GetType() == typeof(MouseFreeMetro))
                        {
                            var v = (MouseFreeMetro)MFText[text];
                            if (v.MyButton.IsEnabled) v.MyButton.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                        }
                        else if (MFText[text].GetType() == typeof(MouseFreeButton))
                        {
                            var v = (MouseFreeButton)MFText[text];
                            if (v.MFButton.IsEnabled) v.MFButton.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                        }
                        else if (MFText[text].GetType() == typeof(Button))
                        {
                            (MFText[text] as Button).RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                        }
                    }
                }
            }
            else
            {
                // Input shorter than a full code: "/" alone clicks cButton. "99" reaches this
                // branch only in hundred mode, where two characters are not yet a full code, and
                // it also clicks cButton.
                if (tbInput.Text == "/" || tbInput.Text == "99")
                {
                    
                    cButton.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                    tbInput.Text = "";
                }
            }


        }



        /// <summary>
        /// Same scheme as AddMF for a MouseFreeObject, with the code prefixed to Description.Text.
        /// A preset code moves iterator one past it, so "[12] Name" registers "12" and sets
        /// iterator to 13 before returning; otherwise the next free code is used and 99 is skipped.
        /// </summary>
        public void AddText(MouseFreeObject mft)
        {
            
            if (hundred)
            {
                MFText.Add(iterator.ToString().PadLeft(3, '0'), mft);
                mft.Description.Text = "[" + iterator.ToString().PadLeft(3, '0') + "] " + mft.Description.Text;
            }
            else
            {
                var match = System.Text.RegularExpressions.Regex.Match(mft.Description.Text, @"(\[\d{2,3}\])");
                if (match.Success)
                {
                    var str = SelnerelUtils.NumOnly(match.Value);
                    try
                    {
                        MFText.Add(str.PadLeft(2, '0'), mft);
                        iterator = str.ToInt() + 1;
                    }
                    catch
                    { }
                    return;
                }
                else
                {

                    while (MFText.ContainsKey(iterator.ToString().PadLeft(2, '0')))
                    { iterator++; }

                    MFText.Add(iterator.ToString().PadLeft(2, '0'), mft);
                    mft.Description.Text = "[" + iterator.ToString().PadLeft(2, '0') + "] " + mft.Description.Text;
                }

            }

            iterator++;
            if (iterator == 99) iterator++;
        }

        /// <summary>
        /// Hundred mode lasts for exactly one set of registrations: it is on only when
        /// EnableHundred was set before this call, and that request is consumed. SpecialKeyDown
        /// handlers attached since the previous Clear become the ones tbInput_PreviewKeyDown calls.
        /// The event is then emptied, so the next screen can attach its own handlers.
        /// </summary>
        public void Clear()
        {
            hundred = false;
            if(EnableHundred)
            {
                EnableHundred = false;
                hundred = true;
            }
            CurrentScroller = null;
            MFText.Clear();
            iterator = 1;

            SKDTemp = SpecialKeyDown;
            SpecialKeyDown = null;
            FromMe = false;
        }

        /// <summary>
        /// Collects key handlers for the coming screen; they are not called from here but are moved
        /// to SKDTemp by the next Clear.
        /// </summary>
        public event KeyEventHandler SpecialKeyDown = null;
        /// <summary>
        /// Handlers that currently receive every PreviewKeyDown from tbInput.
        /// </summary>
        public event KeyEventHandler SKDTemp = null;

        /// <summary>
        /// Raised from Button_Click_1 with this control as sender instead of the inner button.
        /// </summary>
        public event RoutedEventHandler Click = null;
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (Click != null) Click(this, e);

        }

        /// <summary>
        /// Focus returning to the input box ends a code-driven focus move, so FromMe is cleared.
        /// </summary>
        private void tbInput_GotFocus(object sender, RoutedEventArgs e)
        {
            FromMe = false;
        }

        /// <summary>
        /// Handles paging and F4 itself, then passes every key, these included, to SKDTemp.
        /// e.Handled is not set, so tbInput still receives the key.
        /// </summary>
        private void tbInput_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.PageUp)
            {
                // The first page key after Clear searches the main window's content for a
                // ScrollViewer. If none is found, CurrentScroller stays null, the paging call is
                // skipped, and the search repeats on the next page key.
                if (CurrentScroller == null) EnumVisual(SelnerelWPFGlobals.MainWindow_ContentHolder);

                CurrentScroller?.PageUp();
            }
            if (e.Key == Key.PageDown)
            {
                if (CurrentScroller == null) EnumVisual(SelnerelWPFGlobals.MainWindow_ContentHolder);
                CurrentScroller?.PageDown();
            }

            if(e.Key == Key.F4)
            {
                // F4 opens notes through the current TWHeader only when one exists and reports
                // HasNotes.
                if (TWHeader.instance != null && TWHeader.instance.HasNotes) TWHeader.instance.Notes();
            }

            if (SKDTemp != null)
                SKDTemp(this, e);


        }

        /// <summary>
        /// Depth-first search of the visual tree for a ScrollViewer, matching the exact type only.
        /// The return ends only the current level: the calling levels keep walking their remaining
        /// children, so a ScrollViewer in a later branch replaces one found earlier. The children
        /// of a found ScrollViewer are not searched.
        /// </summary>
        public void EnumVisual(Visual myVisual)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(myVisual); i++)
            {
                // Retrieve child visual at specified index value.
                Visual childVisual = (Visual)VisualTreeHelper.GetChild(myVisual, i);
                if (childVisual.GetType() == typeof(ScrollViewer))
                {
                    CurrentScroller = childVisual as ScrollViewer;
                    return;
                }

                // Enumerate children of the child visual object.
                EnumVisual(childVisual);
            }
        }
    }

}
