/*
 * Shows a modal dialog in which the user ticks items from a sequence and returns the ticked ones.
 * The controller builds the dialog and wraps each item in an entry whose IsChecked property the
 * first column binds to. Callers then add read-only text columns through chained AddTextColumn
 * calls before calling ShowDialog. ShowDialog dims the main window while the dialog is open, then
 * reads the ticks back from the same entries the grid displayed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VelneDor.ModalWindows
{
    /// <summary>
    /// Plain holder pairing a header text with a column width.
    /// </summary>
    public class CheckBoxSelectionGridColumn
    {
        public DataGridLength Width { get; set; }

        public string Title { get; set; }

        public CheckBoxSelectionGridColumn(string title, DataGridLength width)
        {
            Title = title;
            Width = width;
        }
    }

    /// <summary>
    /// Wraps each source item in an entry carrying a checkbox state; columns bind through "Item."
    /// to the wrapped object.
    /// </summary>
    public class CheckBoxSelectionGridController<T>
    {
        private CheckBoxSelectionGrid checkBoxSelectionGrid;

        public string Title { get; set; }

        public IEnumerable<T> DataSource { get; set; }

        /// <summary>
        /// This list is both the grid's ItemsSource and the list ShowDialog scans afterwards, so
        /// each tick the user makes is read straight from these entries.
        /// </summary>
        public List<CheckBoxSelectionGridEntry<T>> EntryList = new List<CheckBoxSelectionGridEntry<T>>();

        public CheckBoxSelectionGridController(string title, IEnumerable<T> dataSource)
        {
            Title = title;
            DataSource = dataSource;

            checkBoxSelectionGrid = new CheckBoxSelectionGrid();
            checkBoxSelectionGrid.Title = title;

            checkBoxSelectionGrid.DataGrid.AutoGenerateColumns = false;
            checkBoxSelectionGrid.DataGrid.SelectionUnit = DataGridSelectionUnit.FullRow;

            var checkColumn = new DataGridCheckBoxColumn();
            // The PropertyChanged trigger writes each toggle to the entry at once, rather than
            // waiting for the cell or row edit to be committed.
            checkColumn.Binding = new Binding("IsChecked") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
            checkBoxSelectionGrid.DataGrid.Columns.Add(checkColumn);

            // The source is enumerated once here; later changes to it are not reflected in the
            // grid.
            foreach (T entry in DataSource)
            {
                CheckBoxSelectionGridEntry<T> templateDataSourceEntry = new CheckBoxSelectionGridEntry<T>(entry);
                EntryList.Add(templateDataSourceEntry);
            }

            checkBoxSelectionGrid.DataGrid.ItemsSource = EntryList;

            // Setting the main window as owner keeps the dialog tied to it while it is open.
            checkBoxSelectionGrid.Owner = SelnerelWPFGlobals.MainWindow;
        }

        /// <summary>
        /// Returns the controller itself so calls can be chained, e.g. new
        /// CheckBoxSelectionGridController&lt;T&gt;(...).AddTextColumn(...).AddTextColumn(...).ShowDialog().
        /// </summary>
        public CheckBoxSelectionGridController<T> AddTextColumn(string title, string propertyName, DataGridLength width)
        {
            var col = new DataGridTextColumn();
            col.Header = title;
            col.Width = width;
            // A propertyName of "Name" binds to "Item.Name", which is the Name property of the
            // wrapped object rather than of the entry.
            col.Binding = new Binding("Item." + propertyName);
            col.IsReadOnly = true;
            checkBoxSelectionGrid.DataGrid.Columns.Add(col);
            return this;
        }

        /// <summary>
        /// Returns the checked items in source order when OK was clicked, an empty list if none
        /// were ticked, and null on cancel.
        /// </summary>
        public List<T> ShowDialog()
        {
            // The value returned by ShaderShow is handed back to ShaderHide once the modal call
            // returns, so each show is paired with its hide.
            bool bInitialShaderState = SelnerelWPFGlobals.ShaderShow();
            checkBoxSelectionGrid.ShowDialog();
            SelnerelWPFGlobals.ShaderHide(bInitialShaderState);

            // OkClicked is read only after the window has closed, so it reflects how the dialog
            // ended.
            if (checkBoxSelectionGrid.OkClicked)
            {
                List<T> checkedList = new List<T>();
                // Scanning EntryList keeps the result in source order, whatever order the boxes
                // were ticked in.
                foreach (CheckBoxSelectionGridEntry<T> entry in EntryList)
                {
                    if (entry.IsChecked)
                    {
                        checkedList.Add(entry.Item);
                    }
                }

                return checkedList;
            }

            return null;
        }
    }

    /// <summary>
    /// Raises change notification only when the value really changes.
    /// </summary>
    public class CheckBoxSelectionGridEntry<T> : INotifyPropertyChanged
    {
        public T Item { get; set; }

        public CheckBoxSelectionGridEntry(T item)
        {
            Item = item;
        }

        private bool _isChecked;

        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }

            set
            {
                if (value != _isChecked)
                {
                    _isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
