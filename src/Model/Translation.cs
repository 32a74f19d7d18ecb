/*
 * Holds a single translated string in translatedText.
 */
namespace NopTranslate.Model
{
    class Translation
    {
        public string translatedText { get; set; }
    }
}
