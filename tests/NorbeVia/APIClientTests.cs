/*
 * Runs NorbeVia's APIClient against a local test server and checks what each call returns when the
 * server answers, answers with an error, or is absent. The collection fixture picks a free
 * loopback port, starts the server under that prefix and sets NORBEVIA_SERVER_URL, then stops it
 * and restores the prior value in Dispose. Tests that aim the setting at other addresses put the
 * fixture's URL back in finally, and the collection runs without parallelism because all of them
 * share that one environment variable.
 */
using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using ApiServer;
using NorbeVia;
using SelnerelWebAPIShared;
using Xunit;

namespace Tests.NorbeVia
{
    /// <summary>
    /// Starts the stand-in API server on a free loopback port and points APIClient at it through
    /// the NORBEVIA_SERVER_URL setting for the whole collection.
    /// </summary>
    public class StandInServerFixture : IDisposable
    {
        public const string Setting = "NORBEVIA_SERVER_URL";
        public readonly string ServerURL;
        private readonly HttpListener listener;
        private readonly string sPriorSetting;

        public StandInServerFixture()
        {
            // The prior value is kept so Dispose can put it back, even when it was unset.
            sPriorSetting = Environment.GetEnvironmentVariable(Setting);
            string sPrefix = "http://127.0.0.1:" + FreePort() + "/";
            listener = StandInServer.Start(sPrefix);
            // The prefix is the listener root, and the client's base URL adds api/selnerel under
            // it.
            ServerURL = sPrefix + "api/selnerel";
            Environment.SetEnvironmentVariable(Setting, ServerURL);
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick an unused port; reading it and then stopping frees it
            // for the server.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            listener.Stop();
            // Setting null removes the variable, so a setting that was unset at the start ends
            // unset again.
            Environment.SetEnvironmentVariable(Setting, sPriorSetting);
        }
    }

    /// <summary>
    /// The collection runs its tests one at a time and gives them one shared server fixture.
    /// </summary>
    [CollectionDefinition("NorbeVia APIClient", DisableParallelization = true)]
    public class APIClientCollection : ICollectionFixture<StandInServerFixture>
    {
    }

    [Collection("NorbeVia APIClient")]
    public class APIClientTests
    {
        private readonly StandInServerFixture server;

        public APIClientTests(StandInServerFixture server)
        {
            this.server = server;
        }

        // A request type the server does not know, so it answers HTTP 500.
        private class UnknownTaxReturnRequest : SendTaxReturnRequest
        {
        }

        [Fact]
        public void RequestEchoText_RoundTripsThroughTheServer()
        {
            // The shared Instance must get the echo text back and mark the connection Ok.
            Assert.Equal("SelnerelServerEchoTest", APIClient.Instance.RequestEchoText());
            Assert.Equal(APIClient.WebConnectionState.Ok, APIClient.Instance.ConnectionState);
        }

        [Fact]
        public void CheckLive_ReportsTheServerEnabled()
        {
            Assert.True(new APIClient().CheckLive("2024").isEnabled);
        }

        [Fact]
        public void EnrolmentChecks_AnswerNotEnrolledAndNotAllowed()
        {
            APIClient client = new APIClient();
            // The server answers that the client is not enrolled, and an answer like that still
            // counts as a good connection.
            Assert.Equal(APIResponseCode.nc_ClientNotEnrolled, client.CheckUser("C100", "123456").ResponseCode);
            Assert.False(client.CheckUserUpdate("C100", "Program"));
            Assert.Equal(APIClient.WebConnectionState.Ok, client.ConnectionState);
        }

        [Fact]
        public void ResponseCodeCalls_UnpackSuccess()
        {
            APIClient client = new APIClient();
            // Empty request objects are enough, since only the unpacked response code is checked.
            Assert.Equal(APIResponseCode.nc_Success, client.AddUser(new AddUserObject()).ResponseCode);
            Assert.Equal(APIResponseCode.nc_Success, client.GetAckCount(new GetAckCountRequest()).ResponseCode);
            Assert.Equal(APIResponseCode.nc_Success, client.GetAcks(new GetAcksRequest()).ResponseCode);
            Assert.Equal(APIResponseCode.nc_Success, client.VerifyAcks(new VerifyAcksRequest()).ResponseCode);
            Assert.Equal(APIResponseCode.nc_Success, client.GetBankInfo("123456", "BankEnroll").ResponseCode);
            Assert.Equal(APIResponseCode.nc_Success, client.GetPublicIP().ResponseCode);
        }

        [Fact]
        public void StatusCalls_UnpackSuccess()
        {
            APIClient client = new APIClient();
            // These responses report success through their own flag or status rather than a
            // response code.
            Assert.True(client.SendTaxReturn(new SendTaxReturnRequest()).success);
            Assert.True(client.BankProductApplication(new BankProductRequest()).success);
            Assert.Equal(ResetBankPasswordResponse.ResetBankPasswordStatus.nsSuccess, client.ResetBankPassword("123456", "C100", "Prior", "Current").Status);
            Assert.Equal(PreAckStatus.Success, client.CheckPreAck("123456789", "2024", "US").Status);
            Assert.Equal(UpdateState.UpToDate, client.GetUpdate("Program", "1.0", "2024").Status);
        }

        [Fact]
        public void OlderPathCalls_ReachTheServer()
        {
            APIClient client = new APIClient();
            // These calls are only checked for a non-null reply.
            Assert.NotNull(client.CheckSchema("2024", "1.0"));
            Assert.NotNull(client.GetSchema("2024", "US", "Program", "1.0", "1"));
            Assert.NotNull(client.GetLegacyUpdate("C100", "1.0", "2024"));
            Assert.NotNull(client.UploadConfigFiles(new UploadConfigFilesRequest()));
            Assert.NotNull(client.DownloadConfigFiles(new DownloadConfigFilesRequest()));
            Assert.Equal(APIClient.WebConnectionState.Ok, client.ConnectionState);
        }

        [Fact]
        public void UpdateBankEnroll_SendsTheTable()
        {
            DataTable record = new DataTable();
            record.Columns.Add("EFIN");
            record.Rows.Add("123456");
            // A one-column table with one row is sent, and true means the server accepted it.
            Assert.True(new APIClient().UpdateBankEnroll(record, "BankEnroll"));
        }

        [Fact]
        public void SelnerelMessagesTable_ReturnsTheRequestedType()
        {
            // The server answers with one row whose Type column matches the requested type.
            DataTable messages = new APIClient().SelnerelMessagesTable("Alert");
            Assert.Single(messages.Rows);
            Assert.Equal("Alert", messages.Rows[0]["Type"]);
        }

        [Fact]
        public void SendTaxReturn_ServerError_IsToldApartFromNoConnection()
        {
            // The request subclass makes the server answer HTTP 500, so the message carries the
            // status description instead of the connect-failure text seen offline.
            SendTaxReturnResponse response = new APIClient().SendTaxReturn(new UnknownTaxReturnRequest());
            Assert.False(response.success);
            Assert.Equal("Failed during SendTaxReturn (Internal Server Error)", response.message);
        }

        [Fact]
        public void CheckLive_ErrorPage_StaysNotLive()
        {
            // A listener on another path answers the client's requests with an error page, not a packed response.
            int port = StandInServerFixture.FreePort();
            // Only /other/ is registered on this port, so requests to /api/selnerel get an HTTP
            // error from the listener instead of a response the client can unpack.
            HttpListener other = StandInServer.Start("http://127.0.0.1:" + port + "/other/");
            Environment.SetEnvironmentVariable(StandInServerFixture.Setting, "http://127.0.0.1:" + port + "/api/selnerel");
            try
            {
                CheckLiveResponse live = new APIClient().CheckLive("2024");
                Assert.False(live.isEnabled);
                Assert.Equal("Failed to get a response checking the status of the server.", live.reasonDisabled);
            }
            finally
            {
                other.Stop();
                // Restoring the fixture's URL keeps later tests in the collection pointed at the
                // running server.
                Environment.SetEnvironmentVariable(StandInServerFixture.Setting, server.ServerURL);
            }
        }

        [Fact]
        public void ServerNotRunning_EachCallReportsItsFailure()
        {
            // A freshly freed port with nothing listening makes every request fail to connect.
            Environment.SetEnvironmentVariable(StandInServerFixture.Setting, "http://127.0.0.1:" + StandInServerFixture.FreePort() + "/api/selnerel");
            try
            {
                APIClient client = new APIClient();
                // A failed echo gives an empty string and marks the state Bad.
                Assert.Equal("", client.RequestEchoText());
                Assert.Equal(APIClient.WebConnectionState.Bad, client.ConnectionState);

                CheckLiveResponse live = client.CheckLive("2024");
                Assert.False(live.isEnabled);
                Assert.Equal("Failed to get a response checking the status of the server.", live.reasonDisabled);
                // Each call has its own fallback: a database-access code, a connect-failure or
                // no-response message, a not-found or failed status, or false.
                Assert.Equal(APIResponseCode.nc_ErrorAccessingDatabase, client.CheckUser("C100", "123456").ResponseCode);
                Assert.Equal(APIResponseCode.nc_ErrorAccessingDatabase, client.GetPublicIP().ResponseCode);
                Assert.Equal("Failed to connect during SendTaxReturn.", client.SendTaxReturn(new SendTaxReturnRequest()).message);
                Assert.Equal("Failed to get a response.", client.BankProductApplication(new BankProductRequest()).message);
                Assert.Equal(ResetBankPasswordResponse.ResetBankPasswordStatus.nsBankEFINClientidNotFound, client.ResetBankPassword("123456", "C100", "Prior", "Current").Status);
                Assert.Equal(PreAckStatus.Failed, client.CheckPreAck("123456789", "2024", "US").Status);
                Assert.Equal(UpdateState.Error, client.GetUpdate("Program", "1.0", "2024").Status);
                Assert.False(client.UpdateBankEnroll(new DataTable(), "BankEnroll"));
                // CheckSchema still returns an object offline, while SelnerelMessagesTable returns
                // null.
                Assert.NotNull(client.CheckSchema("2024", "1.0"));
                Assert.Null(client.SelnerelMessagesTable());
                Assert.Equal(APIClient.WebConnectionState.Bad, client.ConnectionState);
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInServerFixture.Setting, server.ServerURL);
            }
        }
    }
}
