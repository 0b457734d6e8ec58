/*
 * Provides focus helpers and saves and loads the main window's geometry and UI scale. Save and
 * Load build the same path: LocalApplicationData, then the assembly name of the application's main
 * window type, then a file named after the virtual screen size. Each monitor layout therefore
 * keeps its own settings, so a 3840 by 1080 desktop uses MainWindow_3840_1080.usr. Load applies
 * the stored values only if that file exists.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VelneDor.Models;

namespace VelneDor
{
    public static class SelnerelWPFUtils
    {
        /// <summary>
        /// Moves keyboard focus to the next element in tab order, starting from the element that
        /// currently has focus, which must be a UIElement.
        /// </summary>
        public static void Tab()
        {
            (Keyboard.FocusedElement as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        public static void FocusCommander()
        {
            // Reading MainWindow_Commander creates a commander if none has been set.
            SelnerelWPFGlobals.MainWindow_Commander.tbInput.Focus();
        }

        public static void SaveWindowSettings(Window mainWindow, Slider uiScaleSlider)
        {
            WindowSettings windowSettings = new WindowSettings();

            windowSettings.Left = mainWindow.Left;
            windowSettings.Top = mainWindow.Top;
            windowSettings.Height = mainWindow.Height;
            windowSettings.Width = mainWindow.Width;

            // I dont want to save Window Settings as Minimized (WindowState = 1)
            // if the user quite with WindowState = 1, (false = 0) Maximized = 2
            if (mainWindow.WindowState == WindowState.Minimized)
            {
                windowSettings.WindowState = WindowState.Normal;
            }
            else
            {
                windowSettings.WindowState = mainWindow.WindowState;
            }

            windowSettings.UIScaleValue = uiScaleSlider.Value;

            string localAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The name comes from Application.Current.MainWindow, not the mainWindow argument.
            // LoadWindowSettings must compute it the same way for the file to be found.
            string entryAssemblyName = Application.Current.MainWindow.GetType().Assembly.GetName().Name;
            string appDataFolderFullPath = Path.Combine(localAppDataFolder, entryAssemblyName);
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(appDataFolderFullPath);

            // The virtual screen spans all monitors, so its size acts as the key for the current
            // monitor layout.
            System.Drawing.Size virtualScreenSize = System.Windows.Forms.SystemInformation.VirtualScreen.Size;

            string windowSettingsFilePath = Path.Combine(appDataFolderFullPath, $"MainWindow_{virtualScreenSize.Width}_{virtualScreenSize.Height}.usr");
            // FileMode.Create overwrites any earlier file for this layout.
            using (var file = new FileStream(windowSettingsFilePath, FileMode.Create))
            {
                ProtoBuf.Serializer.Serialize<WindowSettings>(file, windowSettings);
            }
        }

        /// <summary>
        /// Extension method. It does nothing on an empty grid. It selects the first row and first
        /// column only when there is no valid current cell or no selection; otherwise the existing
        /// position is kept. The grid must have at least one column.
        /// </summary>
        public static void FocusFirst(this DataGrid dg)
        {
            if (dg.Items.Count == 0)
                return;
            dg.Focus();
            if (!dg.CurrentCell.IsValid || dg.SelectedIndex == -1)
            {
                dg.CurrentCell = new DataGridCellInfo(dg.Items[0], dg.Columns[0]);
                dg.SelectedItem = dg.Items[0];
            }
        }

        public static void LoadWindowSettings(Window mainWindow, Slider uiScaleSlider)
        {
            string localAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string entryAssemblyName = Application.Current.MainWindow.GetType().Assembly.GetName().Name;
            string appDataFolderFullPath = Path.Combine(localAppDataFolder, entryAssemblyName);

            System.Drawing.Size virtualScreenSize = System.Windows.Forms.SystemInformation.VirtualScreen.Size;

            string windowSettingsFilePath = Path.Combine(appDataFolderFullPath, $"MainWindow_{virtualScreenSize.Width}_{virtualScreenSize.Height}.usr");
            // With no file for this screen size, the window keeps the size and position it already
            // has.
            if (File.Exists(windowSettingsFilePath))
            {
                try
                {
                    WindowSettings deserialized;
                    using (var file = new FileStream(windowSettingsFilePath, FileMode.Open))
                    {
                        deserialized = ProtoBuf.Serializer.Deserialize<WindowSettings>(file);
                    }

                    mainWindow.Left = deserialized.Left;
                    mainWindow.Top = deserialized.Top;
                    mainWindow.Height = deserialized.Height;
                    mainWindow.Width = deserialized.Width;
                    mainWindow.WindowState = deserialized.WindowState;

                    uiScaleSlider.Value = deserialized.UIScaleValue;

                }
                catch { }
            }
        }
    }
}
