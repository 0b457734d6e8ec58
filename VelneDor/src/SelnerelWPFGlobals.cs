using System;
using System.Windows;
using System.Windows.Controls;
using VelneDor.Controls;

namespace VelneDor
{
    /// <summary>
    /// Static registry of main-window objects and callbacks, so that code such as Switcher and
    /// GetDouble can act on the main window without holding a reference to it. Each wrapper method
    /// does nothing when its callback is unset.
    /// </summary>
    public static class SelnerelWPFGlobals
    {
        public static Window MainWindow { get;set; }
        /// <summary>
        /// A commander is created lazily on first read. Setting null makes the next read create a
        /// fresh one.
        /// </summary>
        public static TWCommander MainWindow_Commander {
            get {
                if(mainWindow_Commander == null)
                    mainWindow_Commander = new TWCommander();
                return mainWindow_Commander;
            }
            set {
                mainWindow_Commander = value;
            } }
        static TWCommander mainWindow_Commander;
        public static ContentControl MainWindow_ContentHolder { get; set; }
        public static Panel MainWindow_HistoryPanel { get; set; }

        /// <summary>
        /// These callbacks are installed by the host window. Switcher clears UpdateLiveAction on
        /// every navigation so that one page's callback does not outlive it.
        /// </summary>
        public static Action<UserControl> NavigateAction { get; set; }
        public static Action UpdateLiveAction { get; set; }
        public static Func<bool> ShaderShowAction { get; set; }
        public static Action<bool> ShaderHideAction { get; set; }

        public static void Navigate(UserControl nextPage)
        {
            if (NavigateAction == null)
                return;
            NavigateAction.Invoke(nextPage);
        }
        public static void UpdateLive()
        {
            if (UpdateLiveAction == null)
                return;
            UpdateLiveAction();
        }
        public static void ShaderHide(bool DoNotCollapse = false)
        {
            if (ShaderHideAction == null)
                return;
            ShaderHideAction(DoNotCollapse);
        }
        /// <summary>
        /// Returns false when no callback is set. GetDouble passes this result back into ShaderHide
        /// as DoNotCollapse.
        /// </summary>
        public static bool ShaderShow()
        {
            if (ShaderShowAction == null)
                return false;
            return ShaderShowAction();

        }
    }
}
