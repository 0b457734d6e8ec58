/*
 * Declares IMain: a live-update method and callback, plus ShaderShow and ShaderHide.
 */
namespace VelneDor
{
    using System;
    using System.Windows;
    using GardeRen;

    public interface IMain
    {
        void UpdateLiveWindow();
        Action UpdateLive { get; set; }

        bool ShaderShow();

        void ShaderHide(bool DoNotCollapse = false);

        

    }




}
