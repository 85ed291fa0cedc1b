using System.Windows;

namespace Example
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent: setting Value in the markup can already raise
            // NumChanged, before numericText exists.
            numeric.NumChanged += text => numericText.Text = text;
        }

        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            loadingImage.Stop();
        }
    }
}
