using BaseControl.Unity;
using System.Windows.Controls;

namespace BaseControl.Controls
{
    /// <summary>
    /// A TabControl that takes the BorderBrush of the window it is placed in.
    /// </summary>
    public class TabControlEx : TabControl
    {
        public TabControlEx()
        {
            Utilitys.Refresh(this);
        }
    }
}
