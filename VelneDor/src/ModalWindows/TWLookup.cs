/*
 * Wraps TWLookUp for typed object lists. The controller builds the window with column generation
 * turned off and adds bound text columns through chained AddTextColumn calls. ShowDialog then
 * shows the shader, runs the dialog and casts GenericResult back to T.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VelneDor.ModalWindows
{
    public class TWLookupColumn
    {
        public DataGridLength Width { get; set; }
        public string Title { get; set; }
        public TWLookupColumn(string title, DataGridLength width)
        {
            Title = title;
            Width = width;
        }
    }

    public class TWLookupController<T>
    {
        private TWLookUp twLookup;
        public TWLookupController(string title, IEnumerable<T> dataSource)
        {
            this.Title = title;
            this.DataSource = dataSource;
            twLookup = new TWLookUp();
            twLookup.Title = title;
            twLookup.HasController = true;
            // Only columns added with AddTextColumn appear, and they are DataGridTextColumns,
            // which the lookup's search casts to.
            twLookup.dg.AutoGenerateColumns = false;
            twLookup.dg.ItemsSource = dataSource;
            twLookup.Owner = SelnerelWPFGlobals.MainWindow;
        }
        public TWLookupController<T> AddTextColumn(string title, string propertyName, DataGridLength width)
        {
            DataGridTextColumn col = new DataGridTextColumn();
            col.Header = title;
            col.Width = width;
            // The binding path doubles as the property the search reads by reflection, so it
            // should be a plain property name of T.
            col.Binding = new Binding(propertyName);
            twLookup.dg.Columns.Add(col);
            return this;
        }
        public string Title { get; set; }
        public IEnumerable<T> DataSource { get; set; }
        /// <summary>
        /// A lookup closed without a pick leaves GenericResult null, so a reference-type T comes
        /// back as null.
        /// </summary>
        public T ShowDialog()
        {
            var gShaderShowing = SelnerelWPFGlobals.ShaderShow();
            twLookup.ShowDialog();
            SelnerelWPFGlobals.ShaderHide(gShaderShowing);
            return (T)twLookup.GenericResult;
        }
    }
}
