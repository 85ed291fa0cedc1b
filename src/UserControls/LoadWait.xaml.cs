/*
 * Provides a loading-wait user control whose visuals live in its XAML. It exposes three dependency
 * properties, a text, an opacity and a brush, that markup can set or bind. All three share one
 * change callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BaseControl.UserControls
{
    /// <summary>
    /// LoadWait.xaml 的交互逻辑
    /// </summary>
    public partial class LoadWait : UserControl
    {
        public LoadWait()
        {
            InitializeComponent();
        }

        public string WaitContent
        {
            get { return (string)GetValue(WaitContentProperty); }
            set { SetValue(WaitContentProperty, value); }
        }

        /// <summary>
        /// Registered with an empty string as the default text.
        /// </summary>
        public static readonly DependencyProperty WaitContentProperty =
            DependencyProperty.Register("WaitContent", typeof(string), typeof(LoadWait),
            new PropertyMetadata(""
                , new PropertyChangedCallback(OnPropertyChanged)));

        /// <summary>
        /// Shared change callback for all three properties: it writes the new value back as the
        /// current value of whichever property changed, which leaves any binding on that property
        /// in place.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetCurrentValue(e.Property, e.NewValue);
        }

        public double LoadingOpacity
        {
            get { return (double)GetValue(LoadingOpacityProperty); }
            set { SetValue(LoadingOpacityProperty, value); }
        }

        /// <summary>
        /// Registered with a default opacity of 0.3.
        /// </summary>
        public static readonly DependencyProperty LoadingOpacityProperty =
            DependencyProperty.Register("LoadingOpacity", typeof(double), typeof(LoadWait),
            new PropertyMetadata(0.3
                , new PropertyChangedCallback(OnPropertyChanged)));

        public SolidColorBrush LoadingCorlor
        {
            get { return (SolidColorBrush)GetValue(LoadingCorlorProperty); }
            set { SetValue(LoadingCorlorProperty, value); }
        }

        /// <summary>
        /// Registered with a white brush as the default; XAML must use the registered name exactly
        /// as spelled here.
        /// </summary>
        public static readonly DependencyProperty LoadingCorlorProperty =
            DependencyProperty.Register("LoadingCorlor", typeof(SolidColorBrush), typeof(LoadWait),
            new PropertyMetadata(Brushes.White
                , new PropertyChangedCallback(OnPropertyChanged)));
    }
}
