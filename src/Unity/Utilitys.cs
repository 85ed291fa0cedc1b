/*
 * Copies the hosting window's border brush onto a TabControlEx. It waits for the control's Loaded
 * event if needed, so that Window.GetWindow can find the window.
 */
using BaseControl.Controls;
using System.ComponentModel;
using System.Windows;

namespace BaseControl.Unity
{
    public class Utilitys
    {
        public static void Refresh(FrameworkElement control)
        {
            if (control == null)
                return;

            // Nothing is done in the designer.
            if (!DesignerProperties.GetIsInDesignMode(control))
            {
                if (control.IsLoaded)
                {
                    SetColor(control);
                    return;
                }

                // This handler is never removed, so the brush is reapplied on every later Loaded.
                control.Loaded += (sender, e) =>
                {
                    SetColor(control);
                };
            }
        }

        static void SetColor(FrameworkElement control)
        {
            var window = Window.GetWindow(control);
            if (window != null)
            {
                if (control is TabControlEx)
                {
                    (control as TabControlEx).BorderBrush = window.BorderBrush;
                }
            }
        }
    }
}
