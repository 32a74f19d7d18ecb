/*
 * Supplies languages, translations and a logo through the Bing translation service client.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media.Imaging;
using NopTranslate.BingTranslate;
using NopTranslate.Model;

namespace NopTranslate.Providers
{
    public class BingLanguageProvider : ILanguageProvider
    {
        private const string APP_ID = "YOUR_BING_APP_ID";

        readonly LanguageServiceClient _client;
        public BingLanguageProvider()
        {
            _client = new LanguageServiceClient();
            LoadLanguages();
        }

        public IEnumerable<Language> GetLanguages()
        {
            return Languages;
        }

        /// <summary>
        /// Static, so every provider instance shares the list the most recent constructor loaded.
        /// </summary>
        private static IEnumerable<Language> Languages { get; set; }

        void LoadLanguages()
        {
            var languageList = _client.GetLanguagesForTranslate(APP_ID);
            // The Select is deferred, so each enumeration of Languages asks the service once per
            // language code for its name in the current UI culture's two-letter language.
            Languages = languageList.Select(x => new Language { 
                            language = x, 
                            name = _client.GetLanguageNames(APP_ID, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, new[] { x })[0] });
        }

        public string TranslateText(string text, string source, string target)
        {
            // Sends the text as plain text in the general category and returns the service's
            // translation.
            return _client.Translate(APP_ID, text, source, target, "text/plain", "general");
        }

        public BitmapImage GetImage()
        {
            var image = new BitmapImage();
            image.BeginInit();
            // Loads the logo from the Pictures/Bing.png resource inside the NopTranslate assembly.
            image.UriSource = new Uri("pack://application:,,,/NopTranslate;component/Pictures/Bing.png");
            image.EndInit();
            return image;
        }
    }
}
