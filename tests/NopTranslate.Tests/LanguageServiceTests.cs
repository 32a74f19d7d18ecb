using System;
using NopTranslate.BingTranslate;
using Xunit;

namespace NopTranslate.Tests
{
    /// <summary>
    /// Makes BingLanguageProvider's service calls, with its arguments, through the program's own
    /// client and endpoint (App.config), against the stand-in started on that endpoint's address.
    /// </summary>
    public class LanguageServiceTests
    {
        const string APP_ID = "YOUR_BING_APP_ID";

        static LanguageServiceTests()
        {
            BingTranslator.Program.Start(new Uri(new LanguageServiceClient().Endpoint.Address.Uri, "/").ToString());
        }

        [Fact]
        public void LanguageListHasTheCodesAndTheirNames()
        {
            var client = new LanguageServiceClient();
            Assert.Equal(new[] { "en", "de", "fr", "nl", "es" }, client.GetLanguagesForTranslate(APP_ID));
            Assert.Equal(new[] { "German" }, client.GetLanguageNames(APP_ID, "en", new[] { "de" }));
        }

        [Fact]
        public void TranslateSendsTheValueToTheTargetLanguage()
        {
            var client = new LanguageServiceClient();
            Assert.Equal("[de] Add to cart", client.Translate(APP_ID, "Add to cart", "en", "de", "text/plain", "general"));
        }
    }
}
