using System;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using BelveNex.Communications.Server;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Starts the program's services once, through its own wiring, on free loopback ports, and
    /// calls them over HTTP as a client would.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public Program Program { get; }
        public NameValueCollection Settings { get; } = new NameValueCollection();
        public HttpClient Http { get; } = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

        public ServiceFixture()
        {
            ServicePointManager.DefaultConnectionLimit = 100;
            foreach (var key in new[] { "ExecutionServerHTTPPort", "ExecutionServerTCPPort", "ManagementServerHTTPPort", "ManagementRESTPort" })
                Settings[key] = FreePort().ToString();
            Settings["UseSecurity"] = "false";
            Settings["AdministratorName"] = "Administrator";
            Settings["AdministratorPassword"] = "secret";
            Program = Program.Start(Settings);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public string Url(string portKey, string path) => $"http://127.0.0.1:{Settings[portKey]}/{path}";

        /// <summary>Agent REST route on the execution server.</summary>
        public string AgentRest(string route) => Url("ExecutionServerTCPPort", "BPAExecutionServer/" + route);

        public HttpResponseMessage PostJson(string url, object body)
        {
            // Mono's WCF fails on a POST with an empty body, so a body-less route gets {}.
            string json = body == null ? "{}" : JObject.FromObject(body).ToString();
            return Http.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")).Result;
        }

        public JToken PostJsonRead(string url, object body)
        {
            var response = PostJson(url, body);
            string text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, url + " -> " + response.StatusCode + " " + text);
            return string.IsNullOrEmpty(text) ? null : JToken.Parse(text);
        }

        public const string MessagesNs = "http://schemas.datacontract.org/2004/07/BelveNex.Messages.WCF";

        /// <summary>
        /// Posts a SOAP 1.1 envelope for one operation and returns the element of its result.
        /// Parameters are XML fragments already in operation order.
        /// </summary>
        public XElement Soap(string url, string contract, string operation, params string[] parameters)
        {
            string envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" +
                $"<{operation} xmlns=\"http://tempuri.org/\">" + string.Join("", parameters) + $"</{operation}></s:Body></s:Envelope>";
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(envelope, Encoding.UTF8, "text/xml") };
            request.Headers.Add("SOAPAction", $"\"http://tempuri.org/{contract}/{operation}\"");
            var response = Http.SendAsync(request).Result;
            string text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, operation + " -> " + response.StatusCode + " " + text);
            XNamespace t = "http://tempuri.org/";
            return XDocument.Parse(text).Descendants(t + operation + "Result").Single();
        }

        /// <summary>A message parameter: members in data-contract order (base first, then by name).</summary>
        public static string Param(string name, string type, params (string name, string value)[] members)
        {
            var sb = new StringBuilder($"<{name} xmlns:a=\"{MessagesNs}\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"" + (type == null ? "" : $" i:type=\"a:{type}\"") + ">");
            foreach (var m in members) sb.Append($"<a:{m.name}>{m.value}</a:{m.name}>");
            return sb.Append($"</{name}>").ToString();
        }

        public static string Value(string name, string value) => $"<{name}>{value}</{name}>";

        /// <summary>
        /// Calls a SOAP operation with a message object, serialized as a client's proxy would,
        /// and reads the result back; null when the service answered null.
        /// </summary>
        public TResponse Call<TResponse>(string url, string contract, string operation, object request, string sessionId = null) where TResponse : class
        {
            string parameter = Serialize(request);
            var result = sessionId == null
                ? Soap(url, contract, operation, parameter)
                : Soap(url, contract, operation, parameter, Value("SessionID", sessionId));
            if ((string)result.Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")) == "true")
                return null;
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(TResponse), result.Name.LocalName, "http://tempuri.org/");
            using (var reader = result.CreateReader())
                return (TResponse)serializer.ReadObject(reader);
        }

        private static string Serialize(object request)
        {
            var serializer = new System.Runtime.Serialization.DataContractSerializer(request.GetType(), "Request", "http://tempuri.org/");
            var sb = new StringBuilder();
            using (var writer = System.Xml.XmlWriter.Create(sb, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true }))
                serializer.WriteObject(writer, request);
            return sb.ToString();
        }

        /// <summary>
        /// Encrypts a password as a management client does: Base64 of a random IV and the
        /// AES-256-CBC cipher text, keyed by the SHA-256 of the shared phrase.
        /// </summary>
        public static string EncryptPassword(string password)
        {
            using (var aes = System.Security.Cryptography.Aes.Create())
            using (var sha = System.Security.Cryptography.SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes("BelveNex.Communications.Server"));
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(password);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                byte[] all = new byte[16 + cipher.Length];
                aes.IV.CopyTo(all, 0);
                cipher.CopyTo(all, 16);
                return Convert.ToBase64String(all);
            }
        }

        public void Dispose()
        {
            Program.Close();
        }
    }

    [CollectionDefinition("services")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }

    internal static class XmlExtensions
    {
        public static XElement Single(this System.Collections.Generic.IEnumerable<XElement> elements) => System.Linq.Enumerable.Single(elements);

        public static string Member(this XElement element, string name) =>
            element.Element(XName.Get(name, ServiceFixture.MessagesNs))?.Value;
    }
}
