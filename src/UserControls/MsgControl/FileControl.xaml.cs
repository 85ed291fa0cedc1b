/*
 * Code-behind for a message-area user control; its constructor only loads the layout defined in
 * FileControl.xaml.
 */
using System.Windows;
using System.Windows.Controls;

namespace BaseControl.UserControls.MsgControl
{
    /// <summary>
    /// FileControl.xaml 的交互逻辑
    /// </summary>
    public partial class FileControl : UserControl
    {
        public FileControl()
        {
            InitializeComponent();
        }
    }
}
