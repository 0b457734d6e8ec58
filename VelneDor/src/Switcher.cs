/*
 * Switches between pages and keeps a breadcrumb history. Pages are created from a Type, with an
 * optional single constructor argument, and displayed through SelnerelWPFGlobals.Navigate.
 * HistoryStack and MainWindow_HistoryPanel move together: earlier entries appear as blue clickable
 * names followed by an arrow, and the current page appears last as a plain black name. GoBack pops
 * the current entry, runs its OnClose (which may cancel the move), builds a new instance of the
 * previous page and restores that page's scroll offset.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace VelneDor
{
    public static class Switcher
    {
        /// <summary>
        /// The top entry is the current page. Named switches and GoBack keep one panel child per
        /// entry, in the same order.
        /// </summary>
        public static Stack<HistoryItem> HistoryStack = new Stack<HistoryItem>();
        public static bool HasOnClose = false;
        /// <summary>
        /// An OnClose callback sets this to cancel a GoBack. GoBack resets it and pushes the entry
        /// back.
        /// </summary>
        public static bool bDontClose = false;
        /// <summary>
        /// One-shot flag: the next BaseSwitch creates the page without displaying it, then clears
        /// the flag once the page has been built.
        /// </summary>
        public static bool DontShow = false;

        /// <summary>
        /// Holds the first ScrollViewer found by CheckForScroller. Switch reads its offset before
        /// leaving a page.
        /// </summary>
        private static ScrollViewer CurrentScroller;

        /// <summary>
        /// Overwrites TWExempt.err.log in the current working directory with the exception details,
        /// adding the inner exception's full text after a blank line. It then shows the message in
        /// a modal.
        /// </summary>
        public static void ShowException(Exception ex)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("Exception Found -");
            sb.AppendLine("Type: " + ex.GetType().FullName);
            sb.AppendLine("Message: " + ex.Message);
            sb.AppendLine("Source: " + ex.Source);
            sb.AppendLine("Stacktrace: " + ex.StackTrace);
            if (ex.InnerException != null)
            {
                sb.AppendLine("");
                sb.AppendLine(ex.InnerException.ToString());
            }
            using (var sw = new StreamWriter(System.IO.Path.Combine(Directory.GetCurrentDirectory(), "TWExempt.err.log"),false))
            {
                sw.Write(sb.ToString());
            }

            ModalWindows.ShaderMessage.Call(string.Format("There was an issue loading the page\r\n{0}",ex.Message));

        }
        /// <summary>
        /// Returns false after reporting any exception from creating, scanning or displaying the
        /// page. The page is still built and scanned even when display is suppressed.
        /// </summary>
        private static bool BaseSwitch(Type newPage, object parameter = null,bool dontShow = false)
        {
            try
            {
                UserControl newContent;
                if (parameter == null)
                    newContent = (UserControl)Activator.CreateInstance(newPage);
                else
                    newContent = (UserControl)Activator.CreateInstance(newPage, parameter);

                CheckForScroller(newContent);

                if (!dontShow && !DontShow)
                {
                    SelnerelWPFGlobals.Navigate(newContent);
                    SelnerelWPFGlobals.UpdateLive();
                }
                DontShow = false;
            }
            catch (Exception ex)
            {
                ShowException(ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Starts a fresh history: the stack is emptied and the new page gets no entry of its own.
        /// </summary>
        public static void Switch(Type newPage, object parameter = null)
        {
            // Cleared before the new page is created, so only a callback set by the new page runs
            // from BaseSwitch's UpdateLive.
            SelnerelWPFGlobals.UpdateLiveAction = null;
            HistoryStack.Clear();
            BaseSwitch(newPage, parameter);
        }
        public static void Switch(Type newPage, string sHistoryName, object parameter = null,bool dontShow = false)
        {
            SelnerelWPFGlobals.UpdateLiveAction = null;
            HistoryItem PrevHI = null;
            // Saves the leaving page's scroll offset in its entry so GoBack can restore it.
            if (HistoryStack.Count > 0)
            {
                PrevHI = HistoryStack.Peek();
                if (CurrentScroller != null)
                    PrevHI.ScrollTo = CurrentScroller.VerticalOffset;
            }

            // Pushed before BaseSwitch. On failure it is popped again, leaving the stack and panel
            // in step.
            HistoryStack.Push(new HistoryItem(sHistoryName, newPage, parameter));
            if (BaseSwitch(newPage, parameter,dontShow))
            {
                if (PrevHI != null)
                {
                    //replace the last box with a blue bubble
                    SelnerelWPFGlobals.MainWindow_HistoryPanel.Children.RemoveAt(SelnerelWPFGlobals.MainWindow_HistoryPanel.Children.Count - 1);

                    System.Windows.Controls.StackPanel hsp = new StackPanel() { Orientation = System.Windows.Controls.Orientation.Horizontal };
                    TextBlock HistoryBubble = new TextBlock();
                    HistoryBubble.Foreground = System.Windows.Media.Brushes.Blue;
                    HistoryBubble.FontWeight = System.Windows.FontWeights.Bold;
                    HistoryBubble.FontStyle = System.Windows.FontStyles.Italic;
                    HistoryBubble.TextDecorations = System.Windows.TextDecorations.Underline;
                    HistoryBubble.Margin = new System.Windows.Thickness(5);
                    TextBlock TBRarrow = new TextBlock() { Text = ">>" };
                    TBRarrow.Foreground = System.Windows.Media.Brushes.Blue;
                    TBRarrow.FontWeight = System.Windows.FontWeights.Bold;
                    TBRarrow.Margin = new System.Windows.Thickness(5);


                    HistoryBubble.Text = PrevHI.Name;

                    HistoryBubble.MouseDown += (object source, System.Windows.Input.MouseButtonEventArgs e) =>
                    {
                        // The bubble's container index equals its entry's stack position. With
                        // stack A,B,C,D and a click on B (index 1), D is popped and its label
                        // removed until three entries remain. GoBack then pops C and returns to B.
                        int iIDX = SelnerelWPFGlobals.MainWindow_HistoryPanel.Children.IndexOf(HistoryBubble.Parent as StackPanel);

                        while (HistoryStack.Count > iIDX + 2)
                        {
                            var oPopped = HistoryStack.Pop();
                            if (oPopped.OnClose != null)
                                oPopped.OnClose();
                            SelnerelWPFGlobals.MainWindow_HistoryPanel.Children.RemoveAt(SelnerelWPFGlobals.MainWindow_HistoryPanel.Children.Count - 1);
                        }
                        GoBack();
                    };
                    HistoryBubble.MouseEnter += (object source, System.Windows.Input.MouseEventArgs e) =>
                    {
                        // OverrideCursor applies to the whole application, so MouseLeave must
                        // reset it.
                        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
                    };
                    HistoryBubble.MouseLeave += (object source, System.Windows.Input.MouseEventArgs e) =>
                    {
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    };
                    hsp.Children.Add(HistoryBubble);
                    hsp.Children.Add(TBRarrow);
                    SelnerelWPFGlobals.MainWindow_HistoryPanel.Children.Add(hsp);
                }

                TextBlock tb = new TextBlock();
                tb.Foreground = System.Windows.Media.Brushes.Black;
                tb.FontWeight = System.Windows.FontWeights.Bold;
                tb.FontStyle = System.Windows.FontStyles.Italic;
                tb.Margin = new System.Windows.Thickness(5);
                tb.Text = sHistoryName;
                SelnerelWPFGlobals.MainWindow_HistoryPanel.Children.Add(tb);

            }
            else
                HistoryStack.Pop();
        }
        /// <summary>
        /// Needs at least two entries: one to pop and one to return to.
        /// </summary>
        public static void GoBack()
        {
            SelnerelWPFGlobals.UpdateLiveAction = null;
            HistoryItem hi = HistoryStack.Pop();
            if (hi.OnClose != null)
            {
                hi.OnClose();
                // OnClose vetoed the move, so the entry is restored and the panel is left
                // untouched.
                if (bDontClose)
                {
                    bDontClose = false;
                    HistoryStack.Push(hi);
                    return;

                }
            }

            // Removes the current page's label and the previous page's bubble, then adds a plain
            // label for the page being returned to.
            SelnerelWPFGlobals.MainWindow_HistoryPanel.Children.RemoveAt(SelnerelWPFGlobals.MainWindow_HistoryPanel.Children.Count - 1);
            HistoryItem BackHI = HistoryStack.Peek();
            SelnerelWPFGlobals.MainWindow_HistoryPanel.Children.RemoveAt(SelnerelWPFGlobals.MainWindow_HistoryPanel.Children.Count - 1);
            TextBlock TBBack = new TextBlock();
            TBBack.Foreground = System.Windows.Media.Brushes.Black;
            TBBack.FontWeight = System.Windows.FontWeights.Bold;
            TBBack.FontStyle = System.Windows.FontStyles.Italic;
            TBBack.Margin = new System.Windows.Thickness(5);
            TBBack.Text = BackHI.Name;
            SelnerelWPFGlobals.MainWindow_HistoryPanel.Children.Add(TBBack);
            // A new instance is built from the stored type and parameter. Only the scroll offset
            // carries over.
            if (BackHI.Parameter == null)
                SelnerelWPFGlobals.Navigate((UserControl)Activator.CreateInstance(BackHI.PageType));
            else
                SelnerelWPFGlobals.Navigate((UserControl)Activator.CreateInstance(BackHI.PageType, BackHI.Parameter));

            // An offset of 0 is not restored. The scan starts at ContentHolder because that is
            // where the new page is placed.
            if (BackHI.ScrollTo != 0)
            {
                CheckForScroller(SelnerelWPFGlobals.MainWindow_ContentHolder);
                CurrentScroller?.ScrollToVerticalOffset(BackHI.ScrollTo);
            }

            SelnerelWPFGlobals.UpdateLive();
            HasOnClose = false;

        }
        /// <summary>
        /// Write-only. It attaches the callback to the current top entry and is ignored when the
        /// history is empty.
        /// </summary>
        public static Action OnClose
        {
            set
            {
                if (HistoryStack.Count == 0)
                    return;
                var oToP = HistoryStack.Peek();
                if (oToP != null)
                {
                    oToP.OnClose = value;
                }
            }
        }
        #region HelperMethods
        /// <summary>
        /// Depth-first search for the first child whose type is exactly ScrollViewer; subclasses do
        /// not match. It resets CurrentScroller first, so the field is null when nothing is found
        /// and the recursion can stop once something is.
        /// </summary>
        public static void CheckForScroller(System.Windows.Media.Visual myVisual)
        {
            CurrentScroller = null;
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(myVisual); i++)
            {
                System.Windows.Media.Visual childVisual = (System.Windows.Media.Visual)System.Windows.Media.VisualTreeHelper.GetChild(myVisual, i);
                if (childVisual.GetType() == typeof(ScrollViewer))
                {
                    CurrentScroller = childVisual as ScrollViewer;
                    return;
                }

                CheckForScroller(childVisual);
                if (CurrentScroller != null)
                    return;
            }
        }
        #endregion

    }


    /// <summary>
    /// One breadcrumb entry, holding what is needed to rebuild its page.
    /// </summary>
    public class HistoryItem
    {
        public string Name;//name of item, usually title of page switched to
        public Type PageType;//type to create
        public object Parameter;// parameter to use when creating
        public Action OnClose;//Action happens when going back passing this item
        /// <summary>
        /// Vertical offset recorded when a newer page was opened on top of this one. 0 means it is
        /// not restored.
        /// </summary>
        public double ScrollTo;
        public HistoryItem(string Name, Type PageType, object Parameter)
        {
            this.Name = Name;
            this.PageType = PageType;
            this.Parameter = Parameter;
        }
    }
}
