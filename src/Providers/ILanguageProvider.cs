/*
 * A translation source lists its languages, translates text from a source to a target language and
 * supplies an image.
 */
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using NopTranslate.Model;

namespace NopTranslate.Providers
{
    public interface ILanguageProvider
    {
        IEnumerable<Language> GetLanguages();
        string TranslateText(string text, string source, string target);
        BitmapImage GetImage();
    }
}
