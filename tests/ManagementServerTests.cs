using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Management Server SOAP endpoint as management clients use it.
    /// </summary>
    [Collection("services")]
    public class ManagementServerTests
    {
        private const string Contract = "IBPAManagementServerHTTPServiceContract";
        private readonly ServiceFixture m_Services;

        public ManagementServerTests(ServiceFixture services)
        {
            m_Services = services;
        }

        private string Url => m_Services.Url("ManagementServerHTTPPort", "BPAManagementServer/");

        private TResponse Call<TResponse>(string operation, object request, string sessionId = null) where TResponse : class
            => m_Services.Call<TResponse>(Url, Contract, operation, request, sessionId);

        private OpenSessionResponseMessage Open(string user, string password, ClientType type = ClientType.WindowsApp)
            => Call<OpenSessionResponseMessage>("OpenSessionRequest", new OpenSessionRequestMessage
            {
                ConnectionID = "{" + Guid.NewGuid() + "}",
                ClientType = type,
                UserName = user,
                Password = ServiceFixture.EncryptPassword(password)
            });

        internal string OpenAdmin(ClientType type = ClientType.POV) => Open("Administrator", "secret", type).ConnectionID;

        [Fact]
        public void Session_OpensWithTheEncryptedPasswordAndClosesAndAWrongPasswordIsRefused()
        {
            var open = Open("administrator", "secret");
            Assert.Equal(AuthenticationResult.Success, open.AuthenticationResultCode);
            Assert.NotNull(m_Services.Program.ManagementServer.GetSessionFromSessionID(open.ConnectionID));

            Call<CloseSessionResponseMessage>("CloseSessionRequest", new CloseSessionRequestMessage { SessionID = open.ConnectionID });
            Assert.Null(m_Services.Program.ManagementServer.GetSessionFromSessionID(open.ConnectionID));

            var refused = Open("Administrator", "wrong");
            Assert.NotEqual(AuthenticationResult.Success, refused.AuthenticationResultCode);
            Assert.Null(m_Services.Program.ManagementServer.GetSessionFromSessionID(refused.ConnectionID));
        }

        [Fact]
        public void Heartbeat_KeepsAPollingClientAndDropsAQuietOne()
        {
            string polling = OpenAdmin(ClientType.WindowsApp);
            string quiet = OpenAdmin(ClientType.WindowsApp);
            for (int i = 0; i < 35 && m_Services.Program.ManagementServer.GetSessionFromSessionID(quiet) != null; i++)
            {
                Assert.NotNull(Call<QueryMessageQueueResponseMessage>("QueryMessageQueueRequest", new QueryMessageQueueRequestMessage(), polling));
                Thread.Sleep(1000);
            }
            Assert.Null(m_Services.Program.ManagementServer.GetSessionFromSessionID(quiet));
            Assert.NotNull(m_Services.Program.ManagementServer.GetSessionFromSessionID(polling));
            Assert.Null(Call<QueryMessageQueueResponseMessage>("QueryMessageQueueRequest", new QueryMessageQueueRequestMessage(), quiet));
        }

        [Fact]
        public void ServerProperties_HolidaysTravelCompressedBothWays()
        {
            string session = OpenAdmin();
            string holidays = "2026-12-25;2027-01-01;" + new string('x', 500);
            var response = Call<ModifyServerPropertiesResponseMessage>("ModifyServerPropertiesRequest", new ModifyServerPropertiesRequestMessage
            {
                ServerProperties = new ServerPropertiesConstruct { DefaultHolidays = Compress(holidays) }
            }, session);
            Assert.StartsWith("***Compressed***", response.ServerProperties.DefaultHolidays);
            Assert.Equal(holidays, Decompress(response.ServerProperties.DefaultHolidays));

            var read = Call<ModifyServerPropertiesResponseMessage>("ModifyServerPropertiesRequest", new ModifyServerPropertiesRequestMessage(), session);
            Assert.Equal(holidays, Decompress(read.ServerProperties.DefaultHolidays));
        }

        [Fact]
        public void Licence_KeysAreRefused()
        {
            string session = OpenAdmin();
            Assert.False(Call<ApplyLicenseKeyResponseMessage>("ApplyLicenseKeyRequest", new ApplyLicenseKeyRequestMessage(), session).ResponseResult);
            Assert.False(Call<GetTrialLicenseKeyResponseMessage>("GetTrialLicenseKeyRequest", new GetTrialLicenseKeyRequestMessage(), session).ResponseResult);
        }

        private static string Compress(string text)
        {
            var output = new MemoryStream();
            using (var deflate = new DeflateStream(output, CompressionMode.Compress, true))
            {
                byte[] bytes = Encoding.Unicode.GetBytes(text);
                deflate.Write(bytes, 0, bytes.Length);
            }
            return "***Compressed***" + Convert.ToBase64String(output.ToArray());
        }

        private static string Decompress(string text)
        {
            var output = new MemoryStream();
            using (var deflate = new DeflateStream(new MemoryStream(Convert.FromBase64String(text.Substring("***Compressed***".Length))), CompressionMode.Decompress))
                deflate.CopyTo(output);
            return Encoding.Unicode.GetString(output.ToArray());
        }
    }
}
