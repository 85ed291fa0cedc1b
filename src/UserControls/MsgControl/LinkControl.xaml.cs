/*
 * Code-behind for a message-area user control; its constructor only loads the layout defined in
 * LinkControl.xaml.
 */
using System.Windows;
using System.Windows.Controls;

namespace BaseControl.UserControls.MsgControl
{
    /// <summary>
    /// LinkControl.xaml 的交互逻辑
    /// </summary>
    public partial class LinkControl : UserControl
    {
        public LinkControl()
        {
            InitializeComponent();
        }
    }
}
