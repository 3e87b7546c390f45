using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Management REST API with Basic authentication.
    /// </summary>
    [Collection("services")]
    public class ManagementRestTests
    {
        private readonly ServiceFixture m_Services;

        public ManagementRestTests(ServiceFixture services)
        {
            m_Services = services;
        }

        private HttpResponseMessage Send(HttpMethod method, string route, object body = null, string user = "Administrator", string password = "secret")
        {
            var request = new HttpRequestMessage(method, m_Services.Url("ManagementRESTPort", "BPAManagement/" + route));
            if (user != null)
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password)));
            if (method == HttpMethod.Post)
                request.Content = new StringContent(body == null ? "{}" : JObject.FromObject(body).ToString(), Encoding.UTF8, "application/json");
            return m_Services.Http.SendAsync(request).Result;
        }

        [Fact]
        public void Info_AnswersWithoutCredentials()
        {
            Assert.Equal(HttpStatusCode.OK, Send(HttpMethod.Get, "info/get", user: null).StatusCode);
        }

        [Fact]
        public void Gate_RefusesMissingAndWrongCredentialsAndAnUnlicensedServer()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Get, "tasks/index", user: null).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Get, "tasks/index", password: "wrong").StatusCode);

            var unlicensed = Send(HttpMethod.Get, "tasks/index");
            Assert.Equal((HttpStatusCode)402, unlicensed.StatusCode);
            Assert.Contains("license", unlicensed.Content.ReadAsStringAsync().Result, StringComparison.OrdinalIgnoreCase);
        }
    }
}
