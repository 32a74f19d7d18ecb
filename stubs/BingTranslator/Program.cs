// A stand-in for the Bing Translator V2 SOAP service, which can't be had here. It answers the three
// operations NopTranslate calls, as SOAP 1.1 over HTTP the way WCF's basicHttpBinding reads them:
// a short list of language codes, their English names, and each text marked with the target code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;

namespace BingTranslator
{
    public static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace V2 = "http://api.microsofttranslator.com/V2";
        static readonly XNamespace Arrays = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";
        static readonly string[] Codes = { "en", "de", "fr", "nl", "es" };

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:8099/";
            Start(prefix);
            Console.WriteLine("Bing Translator stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(string prefix)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                    Answer(listener.GetContext());
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context)
        {
            XElement operation = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
            string name = operation.Name.LocalName;
            object result;
            switch (name)
            {
                case "GetLanguagesForTranslate":
                    result = Strings(Codes);
                    break;
                case "GetLanguageNames":
                    // Names are always given in English, whatever locale is asked for, unlike the
                    // real service, which gives them in that locale's language.
                    result = Strings(operation.Element(V2 + "languageCodes").Elements().Select(code => new CultureInfo(code.Value).EnglishName));
                    break;
                case "Translate":
                    // The appId, from, contentType and category values are never read here,
                    // whereas the real service returns the text translated into the target
                    // language.
                    result = string.Format("[{0}] {1}", (string)operation.Element(V2 + "to"), (string)operation.Element(V2 + "text"));
                    break;
                default:
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    return;
            }
            var envelope = new XElement(Soap + "Envelope",
                new XElement(Soap + "Body",
                    new XElement(V2 + (name + "Response"), new XElement(V2 + (name + "Result"), result))));
            context.Response.ContentType = "text/xml; charset=utf-8";
            using (var writer = new StreamWriter(context.Response.OutputStream))
                envelope.Save(writer);
        }

        static IEnumerable<XElement> Strings(IEnumerable<string> values)
        {
            return values.Select(value => new XElement(Arrays + "string", value));
        }
    }
}
