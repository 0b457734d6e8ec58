/*
 * Shows a modal lookup grid and returns the row the user picks, either from a DataTable view or,
 * when a TWLookupController sets HasController, from an arbitrary object list. The search combo
 * box is filled from the visible grid columns, and RealIndex maps each combo entry back to its
 * grid column. Typing in the search box sorts that column and selects the first row whose text
 * starts with the typed prefix. Enter, double-click and the button all lead to HandleResult, which
 * stores the pick in Output for table lookups or in GenericResult for controller lookups, then
 * closes. Delete closes with the selected row and sets the delete flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
namespace VelneDor.ModalWindows
{
    public partial class TWLookUp : Window
    {
        /// <summary>
        /// Holds the result of ShaderShow, captured at construction and handed back to ShaderHide
        /// after the dialog closes; the parameterless constructor leaves it false.
        /// </summary>
        public bool DontClose;
        public bool HasController { get; set; }
        /// <summary>
        /// Stays null unless a DataRowView is picked or deleted, so ShowDialog returns null when
        /// the window is closed any other way.
        /// </summary>
        private DataRowView Output = null;
        /// <summary>
        /// Set only by the Delete key, so the caller can tell a delete request from an ordinary
        /// pick even though both return the same row.
        /// </summary>
        public bool delete = false;
        /// <summary>
        /// Maps each search combo index to a grid column index, skipping hidden columns; e.g.
        /// columns [Id hidden, Name, Code] give combo entries Name, Code and RealIndex [1, 2].
        /// </summary>
        private List<int> RealIndex = new List<int>();
        public TWLookUp(DataTable Source)
        {
            DontClose = SelnerelWPFGlobals.ShaderShow();
            InitializeComponent();
            dg.ItemsSource = Source.DefaultView;
            dg.AutoGeneratingColumn += ResultsDataGrid_AutoGeneratingColumn;
        }

        /// <summary>
        /// Used by TWLookupController, which sets the items source and columns itself and runs the
        /// shader around the dialog.
        /// </summary>
        public TWLookUp()
        {
            InitializeComponent();
        }

        private void ResultsDataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (e.PropertyType == typeof(decimal))
            {
                if (e.Column is DataGridTextColumn textColumn)
                {
                    textColumn.Binding.StringFormat = @"{0:0.#####}";
                }
            }
        }

        public object GenericResult;

        private void dg_Loaded(object sender, RoutedEventArgs e)
        {
            dg.EnableRowVirtualization = true;
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // RealIndex is filled in cbSearchBy_Loaded, so this handler expects that to have run
            // first.
            int index = RealIndex[cbSearchBy.SelectedIndex];
            // The column is sorted only if it has no direction yet, so a sort the user already
            // chose is kept and the prefix search finds the first match in that order.
            if(dg.Columns[index].SortDirection == null)
            {
                dg.Columns[index].SortDirection = ListSortDirection.Ascending;
                ICollectionView cv = CollectionViewSource.GetDefaultView(dg.Items);
                cv.SortDescriptions.Clear();
                cv.SortDescriptions.Add(new SortDescription(dg.Columns[index].SortMemberPath, ListSortDirection.Ascending));
                cv.Refresh();
            }

            // Scans items in view order and stops at the first match, so only one row is selected
            // even when several share the prefix.
            for (int i = 0; i < dg.Items.Count; i++)
            {
                string EntryName;
                if (HasController)
                {
                    // Controller lookups read the cell by reflection on the column's binding path,
                    // so the path must be a single property name on the item type; non-string
                    // values become null and are skipped.
                    var targetCol = dg.Columns[index] as DataGridTextColumn;
                    var binding = targetCol.Binding as Binding;
                    var propertyName = binding.Path.Path;
                    PropertyInfo property = dg.Items[i].GetType().GetProperty(propertyName);
                    var rawvalue = property.GetValue(dg.Items[i]);
                    EntryName = rawvalue as string;
                }
                else EntryName = (dg.Items[i] as DataRowView).Row[dg.Columns[index].SortMemberPath].ToString();
                if (EntryName == null) continue;
                // The entry is trimmed and lowered and the search text is lowered, then matched at
                // position 0; empty search text matches at 0, so clearing the box selects the
                // first non-null row.
                if(EntryName.Trim().ToLower().IndexOf(SearchBox.Text.ToLower()) == 0)
                {
                    object o;
                    if (HasController) o = dg.Items[i];
                    else o = (dg.Items[i] as DataRowView);
                    dg.SelectedItem = o;
                    dg.ScrollIntoView(o);
                    break;
                }
            }
        }

        /// <summary>
        /// Convenience entry for DataTable lookups: the constructor has already shown the shader,
        /// and ShowDialog hides it.
        /// </summary>
        public static DataRowView Call(DataTable Source)
        {
            TWLookUp twl = new TWLookUp(Source);
            twl.SearchBox.Focus();
            return twl.ShowDialog();
        }

        /// <summary>
        /// Hides Window.ShowDialog with new, so only calls made through a TWLookUp-typed reference
        /// reach this version and its shader handling.
        /// </summary>
        public new DataRowView ShowDialog()
        {
            SearchBox.Focus();
            base.ShowDialog();
            SelnerelWPFGlobals.ShaderHide(DontClose);
            return Output;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            HandleResult();
        }

        private void HandleResult()
        {
            if (HasController)
            {
                GenericResult = dg.SelectedItem;
            }
            else
            {
                DataRowView selected = dg.SelectedItem as DataRowView;
                // With nothing selected a table lookup stays open, whereas a controller lookup
                // closes with a null GenericResult.
                if (selected == null) return;
                Output = selected;
            }
            Close();
        }

        private void PrepNum_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Enter))
            {
                dg.Focus();
                // With no selection, Enter returns focus to the search box and does nothing else.
                if (dg.SelectedIndex == -1)
                {
                    SearchBox.Focus();
                    e.Handled = true;
                    return;
                }
                DataGridRow dataGridRow = (DataGridRow)dg.ItemContainerGenerator.ContainerFromIndex(dg.SelectedIndex);
                FocusManager.SetIsFocusScope(dataGridRow, true);
                FocusManager.SetFocusedElement(dataGridRow, dataGridRow);
                // The millisecond part of the current time, 0–999, is used only as the event
                // timestamp.
                int timestamp = new TimeSpan(DateTime.Now.Ticks).Milliseconds;
                MouseButton changedButton = MouseButton.Left;
                MouseButtonEventArgs eventArgs = new MouseButtonEventArgs(Mouse.PrimaryDevice, timestamp, changedButton);
                // Raising a synthetic double-click on the grid sends Enter through the same
                // handling as a real double-click on the row.
                eventArgs.RoutedEvent = DataGrid.MouseDoubleClickEvent;
                eventArgs.Source = this;
                dg.RaiseEvent(eventArgs);
            }
            // This check runs independently of the Enter branch and closes without storing a
            // result, so Output and GenericResult keep their prior values.
            if (e.Key == Key.Escape || e.Key == Key.Divide || e.Key == Key.OemQuestion)
            {
                e.Handled = true;
                Close();
            }
        }

        private void dg_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {
            HandleResult();
        }

        private void dg_PreviewKeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Enter))
            {
                e.Handled = true;
                HandleResult();
            }
            // Delete applies only to DataRowView items, so controller lookups ignore it.
            if (e.Key.Equals(Key.Delete))
            {
                DataRowView selected = dg.SelectedItem as DataRowView;
                if (selected == null) return;
                delete = true;
                e.Handled = true;
                Output = selected;
                Close();
            }
        }

        private void ArrowCheck(object sender, KeyEventArgs e)
        {
            // Up and Down each select the first row when nothing is selected, and stop at the ends
            // rather than wrapping.
            if (dg.Items.Count == 0) return;
            if (e.Key.Equals(Key.Down))
            {
                if (dg.SelectedIndex == -1)
                {
                    object o = dg.Items[0];
                    dg.SelectedItem = o;
                    dg.ScrollIntoView(o);
                }
                else
                {
                    if (dg.SelectedIndex == dg.Items.Count - 1) return;
                    object o = dg.Items[dg.SelectedIndex + 1];
                    dg.SelectedItem = o;
                    dg.ScrollIntoView(o);
                }
            }
            if (e.Key.Equals(Key.Up))
            {
                if (dg.SelectedIndex == -1)
                {
                    object o = dg.Items[0];
                    dg.SelectedItem = o;
                    dg.ScrollIntoView(o);
                }
                else
                {
                    if (dg.SelectedIndex == 0) return;
                    object o = dg.Items[dg.SelectedIndex - 1];
                    dg.SelectedItem = o;
                    dg.ScrollIntoView(o);
                }
            }
        }

        private void cbSearchBy_Loaded(object sender, RoutedEventArgs e)
        {
            int i = 0;
            foreach (DataGridColumn col in dg.Columns)
            {
                // Hidden columns are left out of the combo but still counted in i, which keeps
                // RealIndex aligned with dg.Columns.
                if (col.Visibility == Visibility.Visible)
                {
                    cbSearchBy.Items.Add(col.Header.ToString());
                    RealIndex.Add(i);
                }
                i++;
            }
            cbSearchBy.SelectedIndex = 0;
        }
    }
}
