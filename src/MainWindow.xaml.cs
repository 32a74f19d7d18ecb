/*
 * Translates the text of every Value element in an XML file from one language to another through
 * the injected language provider, then saves the result to a chosen path. The provider supplies
 * the language lists and logo at construction. The Convert button starts a background worker
 * running TranslateFile, and pressing it again cancels. Progress reports carry each translated
 * pair and an estimated time left. Cancel resets the shared worker field and the progress display.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using NopTranslate.Model;
using NopTranslate.Providers;
using System.Linq;
using System.Xml.Linq;

namespace NopTranslate
{
    public partial class MainWindow
    {
        readonly ILanguageProvider _languageProvider;

        /// <summary>
        /// The provider must be ready before the component is initialized, because the logo and
        /// both language lists come from it here.
        /// </summary>
        public MainWindow(ILanguageProvider languageProvider)
        {
            _languageProvider = languageProvider;
            InitializeComponent();
            LanguageProviderImage.Source = _languageProvider.GetImage();
            LoadLanguages();
        }

        private void LoadLanguages()
        {
            // The same Language objects fill both lists, so source and destination are chosen from
            // one shared set.
            foreach (Language language in _languageProvider.GetLanguages())
            {
                destLanguages.Items.Add(language);
                sourceLanguages.Items.Add(language);
            }
            sourceLanguages.SelectedValue = "en";
        }

        private void SourceFile(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFileDialog { DefaultExt = ".xml", Filter = "XML documents (.xml)|*.xml" };
            bool? result = dlg.ShowDialog();

            // Both a cancelled dialog (false) and no result (null) leave the current path
            // unchanged.
            if (result == false || result == null)
                return;

            SourceFileTextBox.Text = dlg.FileName;
        }

        private void DestFile(object sender, RoutedEventArgs e)
        {
            var dlg = new SaveFileDialog { DefaultExt = ".xml", Filter = "XML documents (.xml)|*.xml" };
            bool? result = dlg.ShowDialog();

            if (result == false || result == null)
                return;

            DestFileTextBox.Text = dlg.FileName;
        }

        private void ConvertFile(object sender, RoutedEventArgs e)
        {
            // A running worker makes this button act as Cancel: nulling the worker through Cancel
            // also stops TranslateFile, which checks for a null worker as well as for a pending
            // cancellation.
            if (_worker != null)
            {
                _worker.CancelAsync();
                Cancel();
                return;
            }
            Convert.Content = "Cancel";
            _worker = new BackgroundWorker
            {
                WorkerSupportsCancellation = true,
                WorkerReportsProgress = true
            };
            _worker.DoWork += (s, args) =>
            {
                // The argument is the anonymous object built at RunWorkerAsync, read dynamically,
                // so its property names must match filePath, destLanguage and sourceLanguage.
                dynamic argument = args.Argument;
                args.Result = TranslateFile(argument.filePath, argument.destLanguage, argument.sourceLanguage, args);
            };
            _worker.ProgressChanged += (s, args) =>
            {
                // The progress area stays hidden until the first report arrives.
                if (!ConversionGrid.IsVisible)
                    ConversionGrid.Visibility = Visibility.Visible;
                ConversionProgress.Value = args.ProgressPercentage;
                dynamic userState = args.UserState;
                ConversionLabel.Text += userState.status + "\n";
                TimeSpan time = userState.time;
                TimeLeft.Content = string.Format("{0:hh\\:mm\\:ss}", time);

                ConversionScroll.ScrollToBottom();
            };
            _worker.RunWorkerCompleted += (s, args) =>
            {
                ConversionGrid.Visibility = Visibility.Collapsed;
                // A cancelled run already reset the UI through Cancel, so it returns without
                // saving.
                if (args.Cancelled)
                    return;
                var document = args.Result as XDocument;
                // The file is written if it has at least one LocaleResource element.
                if (document != null && document.Element("Language").Elements("LocaleResource").Count() > 0)
                    document.Save(DestFileTextBox.Text, SaveOptions.OmitDuplicateNamespaces);
                // Puts the button and progress display back to their idle state after a finished
                // run.
                Cancel();
            };
            _worker.RunWorkerAsync(new { filePath = SourceFileTextBox.Text, destLanguage = (Language)destLanguages.SelectedItem, sourceLanguage = (Language)sourceLanguages.SelectedItem });
        }
        private void Cancel()
        {
            _worker = null;
            Convert.Content = "Convert";
            ConversionProgress.Value = 0;
            ConversionLabel.Text = string.Empty;
        }

        private BackgroundWorker _worker;
        private DateTime _start;
        /// <summary>
        /// Runs on the worker thread and translates each Value element in place, so the whole
        /// loaded document is returned with its structure unchanged.
        /// </summary>
        public XDocument TranslateFile(string filePath, Language targetLanguage, Language sourceLanguage, DoWorkEventArgs args)
        {
            XDocument document = XDocument.Load(filePath);
            _start = DateTime.Now;
            var descendants = document.Descendants("Value");
            int count = 0;
            foreach (XElement element in descendants)
            {
                // Counted before the translation, so count is at least 1 and the averages below never
                // divide by zero.
                count++;
                if (_worker == null || _worker.CancellationPending)
                {
                    // Setting Cancel makes RunWorkerCompleted see Cancelled, so nothing is saved.
                    args.Cancel = true;
                    return null;
                }
                string value = element.Value;
                element.Value = _languageProvider.TranslateText(value, sourceLanguage.language, targetLanguage.language);
                double total = descendants.Count();
                if (_worker != null)
                {
                    var time = DateTime.Now.Subtract(_start);
                    // Remaining time is the average time per element so far times the elements
                    // left; for example, 4 of 10 done after 8 s gives 2 s × 6 = 12 s.
                    time = TimeSpan.FromSeconds((time.TotalSeconds / count) * (total - count));
                    // Percent done is count over total; 4 of 10 gives 40.
                    _worker.ReportProgress((int)((count / total) * 100), new { status = string.Format("{0} => {1}", value, element.Value), time });
                }
            }
            return document;
        }
    }
}
