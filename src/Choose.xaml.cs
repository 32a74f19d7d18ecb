/*
 * Starting window where choosing the Bing provider opens the main translation window with it, then
 * closes this one.
 */
using System.Windows;
using NopTranslate.Providers;

namespace NopTranslate
{
    public partial class Choose
    {
        public Choose()
        {
            InitializeComponent();
        }

        private void BingProvider(object sender, RoutedEventArgs e)
        {
            new MainWindow(new BingLanguageProvider()).Show();
            Close();
        }
    }
}
