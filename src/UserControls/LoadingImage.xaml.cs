/*
 * Plays the "waiting" storyboard from the control's resources on its image once the image loads,
 * and lets callers pause it and collapse the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace BaseControl.UserControls
{
    /// <summary>
    /// LoadingImage.xaml 的交互逻辑
    /// </summary>
    public partial class LoadingImage : UserControl
    {
        Storyboard story;
        public LoadingImage()
        {
            InitializeComponent();
            story = this.Resources["waiting"] as Storyboard;
        }

        private void Image_Loaded(object sender, RoutedEventArgs e)
        {
            // Passing true makes the storyboard controllable, which Stop needs in order to pause
            // it.
            story.Begin(image, true);
        }

        public void Stop()
        {
            // Queued on the control's dispatcher so callers on other threads can use it.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                story.Pause(image);
                this.Visibility = Visibility.Collapsed;
            }));
        }

    }
}
