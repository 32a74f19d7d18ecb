/*
 * Declares the three Bing Translator V2 SOAP operations as a WCF service contract, with a client
 * that passes each call and its arguments unchanged to the channel ClientBase opens; each result
 * is taken straight from the service reply.
 */
using System.ServiceModel;

namespace NopTranslate.BingTranslate
{
    [ServiceContract(Namespace = "http://api.microsofttranslator.com/V2")]
    public interface LanguageService
    {
        [OperationContract]
        string[] GetLanguagesForTranslate(string appId);

        [OperationContract]
        string[] GetLanguageNames(string appId, string locale, string[] languageCodes);

        [OperationContract]
        string Translate(string appId, string text, string from, string to, string contentType, string category);
    }

    /// <summary>
    /// With no constructor of its own, this class uses ClientBase's parameterless one, which reads
    /// the endpoint from the application configuration file.
    /// </summary>
    public class LanguageServiceClient : ClientBase<LanguageService>, LanguageService
    {
        public string[] GetLanguagesForTranslate(string appId)
        {
            return Channel.GetLanguagesForTranslate(appId);
        }

        public string[] GetLanguageNames(string appId, string locale, string[] languageCodes)
        {
            return Channel.GetLanguageNames(appId, locale, languageCodes);
        }

        public string Translate(string appId, string text, string from, string to, string contentType, string category)
        {
            return Channel.Translate(appId, text, from, to, contentType, category);
        }
    }
}
