using System.Windows;

namespace BaseControl.Extentions
{
    public static class UIElementExtentions
    {
        /// <summary>
        /// An element is a drop target when it accepts drops, as WPF's AllowDrop says.
        /// </summary>
        public static bool IsDropTarget(this UIElement element)
        {
            return element.AllowDrop;
        }
    }
}
