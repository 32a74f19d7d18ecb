namespace NopTranslate.Model
{
    /// <summary>
    /// A language a provider offers: its code, such as "en", and the name shown for it.
    /// </summary>
    public class Language
    {
        public string language { get; set; }
        public string name { get; set; }
    }
}
