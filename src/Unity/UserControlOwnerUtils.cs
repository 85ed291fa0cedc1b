/*
 * Lets a WPF window be owned by the native window that presents a given element. Each method finds
 * the element's HwndSource and sets that handle as the owner through WindowInteropHelper. When
 * there is no HwndSource, no owner is set, and Show or ShowDialog still open the window.
 */
using System.Windows;
using System.Windows.Interop;

namespace BaseControl.Unity
{
    public static class UserControlOwnerUtils
    {
        public static void Show(this Window win, DependencyObject dependencyObject)
        {
            HwndSource source = PresentationSource.FromDependencyObject(dependencyObject) as HwndSource;
            if (source != null)
            {
                WindowInteropHelper helper = new WindowInteropHelper(win);
                // An owned window stays above its owner and minimizes along with it.
                helper.Owner = source.Handle;
            }

            win.Show();
        }

        public static void ShowDialog(this Window win, DependencyObject dependencyObject)
        {
            HwndSource source = PresentationSource.FromDependencyObject(dependencyObject) as HwndSource;
            if (source != null)
            {
                WindowInteropHelper helper = new WindowInteropHelper(win);
                helper.Owner = source.Handle;
            }
            // Blocks until the dialog closes, and its result is discarded.
            win.ShowDialog();
        }

        public static void SetOwner(this Window win, DependencyObject dependencyObject)
        {
            HwndSource source = PresentationSource.FromDependencyObject(dependencyObject) as HwndSource;
            if (source != null)
            {
                WindowInteropHelper helper = new WindowInteropHelper(win);
                helper.Owner = source.Handle;
            }
        }
    }
}
