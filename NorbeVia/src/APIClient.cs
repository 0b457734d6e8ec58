/*
 * Sends requests to a single web API and turns each reply into a typed response object. Each
 * public call builds a request object, has GetRequestMessage attach the user key and session token
 * and package it, then blocks on one of two POST helpers that send the packaged bytes as an
 * octet-stream body. A fresh response object is bound to an APIResponseMessage so that
 * UnpackResponse fills it in place. ConnectionState, the fail counter and the last HTTP response
 * are instance state that every call writes, and most public methods read them straight after
 * sending to choose between the unpacked reply and a filled-in failure value.
 */
namespace NorbeVia
{
    using global::SelnerelWebAPIShared;
    using ModernHttpClient;
    using System;
    using System.Data;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;

    /// <summary>
    /// One shared instance is normally reached through Instance. Every public request method blocks
    /// the calling thread until the HTTP exchange finishes.
    /// </summary>
    public class APIClient
    {
        /// <summary>
        /// Unknown is the starting value. The send helpers set Ok after any completed exchange,
        /// BadButRetry after a failure when retry is allowed, and Bad after a failure otherwise.
        /// </summary>
        public enum WebConnectionState { Unknown, Ok, BadButRetry, ForcedOff, Bad };

        /// <summary>
        /// Copied onto every outgoing message by GetRequestMessage and again by the send helpers,
        /// so a new value applies from the next request on.
        /// </summary>
        public byte[] UserKey { get; set; }
        public Guid SessionToken { get; set; }

        /// <summary>
        /// Holds the last response stored by APIRequestAsyncV2, or null if that call threw before a
        /// response arrived. Callers read it right after .Result to test the status code, so the
        /// value they see belongs to the most recent V2 call made on this instance.
        /// </summary>
        HttpResponseMessage _HttpResponseMessage = null;

        // Server URL LIVE
        private string serverURL = "https://twapi.example/api/selnerel";

        // Server URL DevAPI
        private string serverURLDEV = "https://twapidev.example/api/selnerel";

        /// <summary>
        /// Read on every request, so changing bDevMode takes effect on the next call without
        /// rebuilding the client. The NORBEVIA_SERVER_URL environment variable, when set, takes the
        /// place of both addresses.
        /// </summary>
        private string ServerURL
        { 
            get
            {
                string sServerSetting = Environment.GetEnvironmentVariable("NORBEVIA_SERVER_URL");
                if (!string.IsNullOrEmpty(sServerSetting))
                    return sServerSetting;

                if (bDevMode)
                    return serverURLDEV;
                else
                    return serverURL;
            }
        }

        /// <summary>
        /// Set only on the retry path: one minute per consecutive failure up to five, then a flat
        /// ten minutes.
        /// </summary>
        public DateTime ConnectionRetryTime;
        /// <summary>
        /// Written by both send helpers after each attempt. Callers read it to tell a thrown
        /// failure from a completed exchange.
        /// </summary>
        public WebConnectionState ConnectionState = WebConnectionState.Unknown;
        private int connectionFailCount = 0; // Keep track of how many times a connection has failed, the retry timeout duration increases every fail.
        /// <summary>
        /// Read by ServerURL on every request. The environment variable still overrides it when
        /// set.
        /// </summary>
        public bool bDevMode = false;

        private static APIClient _instance = null;

        public static APIClient Instance // Singleton Pattern
        {
            get
            {
                // Created on first access and then reused, so every caller of Instance shares the
                // key, token, connection state and HttpClient.
                if (_instance == null)
                {
                    _instance = new APIClient();
                    // The defaults are applied only here. An object made with the public
                    // constructor keeps default values for both properties until a caller sets
                    // them.
                    _instance.UserKey = SharedConstants.DefaultPublicKey;
                    _instance.SessionToken = SharedConstants.DefaultPublicToken;
                }

                return _instance;
            }
        }

        public APIClient()
        {
        }

        /// <summary>
        /// Returns the text the server echoed back, or an empty string when the exchange failed or
        /// did not return 200. A caller can compare the result with the sent text to check that the
        /// round trip works.
        /// </summary>
        public string RequestEchoText()
        {
            EchoRequest echoRequestObject = new EchoRequest();
            echoRequestObject.textToEcho = "SelnerelServerEchoTest";
            APIRequestMessage requestMessage = this.GetRequestMessage(echoRequestObject);

            // The response object is created first and attached to responseMessage, so
            // UnpackResponse writes the decoded fields straight into echoResponseObject, which is
            // then read below.
            EchoResponse echoResponseObject = new EchoResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = echoResponseObject;

            // APIRequestAsyncV2 catches exceptions inside its own body. A network failure
            // therefore surfaces here as null data with ConnectionState Bad, not as an exception
            // from .Result.
            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;

            // Three tests are needed because HttpClient does not throw on error statuses. Bad
            // covers a thrown failure, null covers a send that never completed, and the status
            // test covers a reply such as 500, which leaves ConnectionState at Ok but returns ""
            // here.
            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                return ""; // Failed to connect.
            }

            responseMessage.UnpackResponse(responseData);
            return echoResponseObject.textEchoed;
        }

        /// <summary>
        /// On any failed exchange this returns a not-live response with a reason text, not an
        /// exception, so callers can handle an unreachable server the same way as a disabled one.
        /// </summary>
        public CheckLiveResponse CheckLive(string sTaxYear)
        {
            CheckLiveRequest checkLiveRequestObject = new CheckLiveRequest();
            checkLiveRequestObject.sTaxYear = sTaxYear;
            APIRequestMessage requestMessage = this.GetRequestMessage(checkLiveRequestObject);

            CheckLiveResponse checkLiveResponseObject = new CheckLiveResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = checkLiveResponseObject;

            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;

            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                // Failed to connect. Set to default which is "not live".
                checkLiveResponseObject.isEnabled = false;
                checkLiveResponseObject.reasonDisabled = "Failed to get a response checking the status of the server.";
                return checkLiveResponseObject;
            }

            responseMessage.UnpackResponse(responseData);
            return checkLiveResponseObject;
        }

        // Check to see if client is enrolled, based on client id.
        public CheckUserResponse CheckUser(string sClientID, string sEFIN)
        {
            // Failure is reported through ResponseCode rather than an exception, so callers must
            // check ResponseCode before using the other fields.
            CheckUserRequest checkUserRequestObject = new CheckUserRequest();
            checkUserRequestObject.clientId = sClientID;
            checkUserRequestObject.efin = sEFIN;
            APIRequestMessage requestMessage = this.GetRequestMessage(checkUserRequestObject);

            CheckUserResponse responseObject = new CheckUserResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;

            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                responseObject.ResponseCode = APIResponseCode.nc_ErrorAccessingDatabase; // Failed to connect.
                return responseObject;
            }

            responseMessage.UnpackResponse(responseData);
            return responseObject;
        }

        /// <summary>
        /// Same pattern as CheckUser. The caller supplies a filled AddUserObject, and a failed
        /// exchange comes back as the database-access error code.
        /// </summary>
        public AddUserResponse AddUser(AddUserObject newUser)
        {
            AddUserRequest request = new AddUserRequest();
            request.newUser = newUser;
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            AddUserResponse responseObject = new AddUserResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;

            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                responseObject.ResponseCode = APIResponseCode.nc_ErrorAccessingDatabase; // Failed to connect.
                return responseObject;
            }

            responseMessage.UnpackResponse(responseData);
            return responseObject;
        }

        /// <summary>
        /// Sends through APIRequestAsync, which keeps no HTTP response, and unpacks whatever bytes
        /// came back without testing ConnectionState or a status code.
        /// </summary>
        public CheckSchemaResponse CheckSchema(string sTaxYear, string sMinVersion)
        {
            CheckSchemaRequest checkSchemaRequest = new CheckSchemaRequest();
            checkSchemaRequest.taxYear = sTaxYear;
            checkSchemaRequest.minVersion = sMinVersion;
            APIRequestMessage requestMessage = this.GetRequestMessage(checkSchemaRequest);

            CheckSchemaResponse checkSchemaResponse = new CheckSchemaResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = checkSchemaResponse;

            byte[] responseData = this.APIRequestAsync(requestMessage).Result;
            responseMessage.UnpackResponse(responseData);
            return checkSchemaResponse;
        }

        /// <summary>
        /// The caller supplies the complete request. Failure is reported through success and
        /// message, not ResponseCode.
        /// </summary>
        public SendTaxReturnResponse SendTaxReturn(SendTaxReturnRequest sendTaxReturnRequest)
        {
            APIRequestMessage requestMessage = this.GetRequestMessage(sendTaxReturnRequest);

            SendTaxReturnResponse sendTaxReturnResponse = new SendTaxReturnResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = sendTaxReturnResponse;
            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;
            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {

                sendTaxReturnResponse.success = false;
                // A 500 reply yields the Internal Server Error text. Any other failure, such as a
                // thrown exception or a 404, yields the connect-failure text, because for a 404
                // the response is not null but its status is not InternalServerError.
                sendTaxReturnResponse.message = _HttpResponseMessage != null && _HttpResponseMessage.StatusCode == HttpStatusCode.InternalServerError
                    ? "Failed during SendTaxReturn (Internal Server Error)"
                    : "Failed to connect during SendTaxReturn.";
                return sendTaxReturnResponse; // Failed to connect.
            }

            responseMessage.UnpackResponse(responseData);
            return sendTaxReturnResponse;
        }

        /// <summary>
        /// Follows the same pattern as CheckUser: it returns the unpacked response on a 200 reply
        /// and the database-access error code otherwise.
        /// </summary>
        public GetAckCountResponse GetAckCount(GetAckCountRequest request)
        {
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            GetAckCountResponse responseObject = new GetAckCountResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;
            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;

            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                responseObject.ResponseCode = APIResponseCode.nc_ErrorAccessingDatabase; // Failed to connect.
                return responseObject;
            }

            responseMessage.UnpackResponse(responseData);

            return responseObject;
        }

        /// <summary>
        /// Same pattern as GetAckCount, using the caller's request object as given.
        /// </summary>
        public GetAcksResponse GetAcks(GetAcksRequest getAcksRequest)
        {
            APIRequestMessage requestMessage = this.GetRequestMessage(getAcksRequest);

            GetAcksResponse responseObject = new GetAcksResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;
            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;

            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                responseObject.ResponseCode = APIResponseCode.nc_ErrorAccessingDatabase; // Failed to connect.
                return responseObject;
            }

            responseMessage.UnpackResponse(responseData);

            return responseObject;
        }

        /// <summary>
        /// Same pattern as GetAcks. Callers tell a failed exchange from a server answer by
        /// ResponseCode.
        /// </summary>
        public VerifyAcksResponse VerifyAcks(VerifyAcksRequest verifyAcksRequest)
        {
            APIRequestMessage requestMessage = this.GetRequestMessage(verifyAcksRequest);

            VerifyAcksResponse responseObject = new VerifyAcksResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;
            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;

            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                responseObject.ResponseCode = APIResponseCode.nc_ErrorAccessingDatabase; // Failed to connect.
                return responseObject;
            }

            responseMessage.UnpackResponse(responseData);

            return responseObject;
        }

        /// <summary>
        /// Version is always sent as "2". Only EFIN and the table name come from the caller.
        /// </summary>
        public GetBankInfoResponse GetBankInfo(string sEFIN, string sTableName)
        {
            GetBankInfoRequest request = new GetBankInfoRequest();
            request.EFIN = sEFIN;
            request.Version = "2";
            request.TableName = sTableName;
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            GetBankInfoResponse responseObject = new GetBankInfoResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;

            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                responseObject.ResponseCode = APIResponseCode.nc_ErrorAccessingDatabase; // Failed to connect.
                return responseObject;
            }

            responseMessage.UnpackResponse(responseData);

            return responseObject;
        }

        /// <summary>
        /// A failed exchange is reported as nsBankEFINClientidNotFound. A caller therefore sees the
        /// same Status whether the call failed or that value came back from the server.
        /// </summary>
        public ResetBankPasswordResponse ResetBankPassword(string sEFIN, string sClientID, string sPriorName, string sCurrentName)
        {
            ResetBankPasswordRequest request = new ResetBankPasswordRequest();
            request.EFIN = sEFIN;
            request.ClientID = sClientID;
            request.PriorTableName = sPriorName;
            request.CurrentTableName = sCurrentName;
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            ResetBankPasswordResponse responseObject = new ResetBankPasswordResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;

            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                responseObject.Status = ResetBankPasswordResponse.ResetBankPasswordStatus.nsBankEFINClientidNotFound; // Failed to connect.
                return responseObject;
            }

            responseMessage.UnpackResponse(responseData);

            return responseObject;
        }

        /// <summary>
        /// The request carries no fields of its own. The key and token added by GetRequestMessage
        /// are the only data sent.
        /// </summary>
        public GetPublicIPResponse GetPublicIP()
        {
            // Obtain Client
            GetPublicIPRequest request = new GetPublicIPRequest();
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            GetPublicIPResponse responseObject = new GetPublicIPResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;

            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                responseObject.ResponseCode = APIResponseCode.nc_ErrorAccessingDatabase; // Failed to connect.
                return responseObject;
            }

            responseMessage.UnpackResponse(responseData);

            return responseObject;
        }

        /// <summary>
        /// Bank is optional and is sent as null when omitted. This call uses APIRequestAsync, so it
        /// can only see failures that threw.
        /// </summary>
        public CheckPreAckResponse CheckPreAck(string TPSSN,string TaxYear,string GovCode, string Bank = null)
        {
            // Check if ACK is available
            CheckPreAckRequest request = new CheckPreAckRequest();
            request.TPSSN = TPSSN;
            request.TaxYear = TaxYear;
            request.GovCode = GovCode;
            request.Bank = Bank;
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            CheckPreAckResponse preAckResponse = new CheckPreAckResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = preAckResponse;

            byte[] responseData = this.APIRequestAsync(requestMessage).Result;

            // Only a thrown failure is caught here. A completed reply with any status code goes on
            // to UnpackResponse.
            if (ConnectionState == WebConnectionState.Bad)
            {
                preAckResponse.Status = PreAckStatus.Failed; // Failed to connect.
                return preAckResponse;
            }

            responseMessage.UnpackResponse(responseData);

            return preAckResponse;
        }

        /// <summary>
        /// Maps the parameters one to one onto the request. Version becomes SchemaVersion and
        /// Internal becomes InternalVersion. There is no failure branch, so the result is whatever
        /// unpacking leaves in the object.
        /// </summary>
        public GetSchemaResponse GetSchema(string Year, string GovCode, string Program, string Version, string Internal)
        {
            GetSchemaRequest request = new GetSchemaRequest();
            request.Year = Year;
            request.GovCode = GovCode;
            request.Program = Program;
            request.SchemaVersion = Version;
            request.InternalVersion = Internal;
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            GetSchemaResponse responseObject = new GetSchemaResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsync(requestMessage).Result;
            responseMessage.UnpackResponse(responseData);

            return responseObject;
        }

        /// <summary>
        /// Here the unpack happens before the connection test. On failure, success and message are
        /// overwritten after unpacking, so the failure values win over anything the reply held.
        /// </summary>
        public BankProductResponse BankProductApplication(BankProductRequest bankProductRequest)
        {
            APIRequestMessage requestMessage = this.GetRequestMessage(bankProductRequest);

            BankProductResponse responseObject = new BankProductResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;
            responseMessage.UnpackResponse(responseData);

            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                responseObject.success = false;
                responseObject.message = "Failed to get a response.";
            }

            return responseObject;
        }

        /// <summary>
        /// Returns only bAllowed from the response, unpacked without any connection or status test.
        /// </summary>
        public bool CheckUserUpdate(string sClientID, string sProgram)
        {
            CheckUserUpdateRequest request = new CheckUserUpdateRequest();
            request.sClientID = sClientID;
            request.sProgram = sProgram;
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            CheckUserUpdateResponse responseObject = new CheckUserUpdateResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsync(requestMessage).Result;
            responseMessage.UnpackResponse(responseData);

            return responseObject.bAllowed;
        }

        /// <summary>
        /// Unpacks only on a 200 reply. Otherwise it sets Status to Error and leaves the other
        /// fields at their defaults. bOverride is false unless the caller asks for it.
        /// </summary>
        public GetUpdateResponse GetUpdate(string sProgram, string sVersion, string sYear, bool bOverride = false)
        {
            GetUpdateRequest request = new GetUpdateRequest();
            request.sProgram = sProgram;
            request.sVersion = sVersion;
            request.sYear = sYear;
            request.bOverride = bOverride;
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            GetUpdateResponse responseObject = new GetUpdateResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;

            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                responseObject.Status = UpdateState.Error; // Failed to connect.
            }
            else
            {
                responseMessage.UnpackResponse(responseData);
            }
            return responseObject;
        }

        /// <summary>
        /// Uses APIRequestAsync and unpacks unconditionally, like GetSchema.
        /// </summary>
        public GetLegacyUpdateResponse GetLegacyUpdate(string sClientID, string sTempVersion, string sLongTaxYear)
        {
            GetLegacyUpdateRequest request = new GetLegacyUpdateRequest();
            request.sClientID = sClientID;
            request.sTempVersion = sTempVersion;
            request.sLongTaxYear = sLongTaxYear;
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            GetLegacyUpdateResponse responseObject = new GetLegacyUpdateResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsync(requestMessage).Result;
            responseMessage.UnpackResponse(responseData);

            return responseObject;
        }

        /// <summary>
        /// The table is serialized into the request before GetRequestMessage, so it is included
        /// when that method packages the request into the bytes that get sent. Only Success is
        /// returned to the caller.
        /// </summary>
        public bool UpdateBankEnroll(DataTable Record, string TableName)
        {
            UpdateBankEnrollRequest request = new UpdateBankEnrollRequest();
            request.sTableName = TableName;
            request.SerializeTable(Record);
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            UpdateBankEnrollResponse responseObject = new UpdateBankEnrollResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsync(requestMessage).Result;
            responseMessage.UnpackResponse(responseData);

            return responseObject.Success;
        }

        /// <summary>
        /// The caller builds the request. The reply is unpacked without a connection or status
        /// test.
        /// </summary>
        public UploadConfigFilesResponse UploadConfigFiles(UploadConfigFilesRequest request)
        {
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            UploadConfigFilesResponse responseObject = new UploadConfigFilesResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsync(requestMessage).Result;
            responseMessage.UnpackResponse(responseData);

            return responseObject;
        }

        /// <summary>
        /// Same shape as UploadConfigFiles.
        /// </summary>
        public DownloadConfigFilesResponse DownloadConfigFiles(DownloadConfigFilesRequest request)
        {
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            DownloadConfigFilesResponse responseObject = new DownloadConfigFilesResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsync(requestMessage).Result;
            responseMessage.UnpackResponse(responseData);

            return responseObject;
        }

        /// <summary>
        /// Key, Token and RequestObject must all be set before PackageRequest, which builds the
        /// RequestData bytes the send helpers post.
        /// </summary>
        private APIRequestMessage GetRequestMessage(APIRequestObject requestObject)
        {
            APIRequestMessage requestMessage = new APIRequestMessage();
            requestMessage.Key = this.UserKey;
            requestMessage.Token = this.SessionToken;
            requestMessage.RequestObject = requestObject;
            requestMessage.PackageRequest();
            return requestMessage;
        }

        /// <summary>
        /// Created lazily on first use and then reused for every request from this instance, with
        /// the ModernHttpClient native handler doing the transport.
        /// </summary>
        private HttpClient _httpClient;
        private HttpClient httpClient
        {
            get
            {
                if (_httpClient == null)
                    _httpClient = new HttpClient(new NativeMessageHandler());

                return _httpClient;
            }
        }

        /// <summary>
        /// Returns the messages table, or null when the exchange fails or the status is not 200.
        /// Type is passed into NotUsedAtThisTime as given.
        /// </summary>
        public DataTable SelnerelMessagesTable(string Type = "")
        {
            MessagesRequest request = new MessagesRequest();
            request.NotUsedAtThisTime = Type;
            APIRequestMessage requestMessage = this.GetRequestMessage(request);

            MessagesResponse responseObject = new MessagesResponse();
            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = responseObject;

            byte[] responseData = this.APIRequestAsyncV2(requestMessage).Result;

            if (ConnectionState == WebConnectionState.Bad || _HttpResponseMessage == null || _HttpResponseMessage.StatusCode != HttpStatusCode.OK)
            {
                return null; // Failed to connect.
            }

            responseMessage.UnpackResponse(responseData);

            return responseObject.DeserializeTable();
        }

        /// <summary>
        /// The older send helper. It does not store the HTTP response, so callers can only judge
        /// the outcome from ConnectionState and the returned bytes, and a non-200 reply counts as
        /// success. It returns null when an exception is caught.
        /// </summary>
        public async Task<byte[]> APIRequestAsync(APIRequestMessage apiRequestMessage, bool bOkToRetry = false)
        {
            byte[] responseData = null;
            try
            {
                apiRequestMessage.Token = this.SessionToken;
                apiRequestMessage.Key = this.UserKey;

                // ServerURL is evaluated here for each request, so the environment variable and
                // bDevMode are read anew every time.
                HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, this.ServerURL);

                ByteArrayContent requestContent = new ByteArrayContent(apiRequestMessage.RequestData);
                requestMessage.Content = requestContent;
                // The body is posted as raw bytes with an explicit length taken from the same
                // RequestData array.
                requestContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                requestContent.Headers.ContentLength = apiRequestMessage.RequestData.Length;

                // ConfigureAwait(false) keeps the continuation off the caller's synchronization
                // context. This matters because the public methods block on .Result, and resuming
                // onto a blocked UI context would never complete.
                HttpResponseMessage responseMessage = await httpClient.SendAsync(requestMessage).ConfigureAwait(false);

                responseData = await responseMessage.Content.ReadAsByteArrayAsync();

                // Reached for any status code, because SendAsync does not throw on error replies.
                // Ok here only means the exchange completed.
                ConnectionState = WebConnectionState.Ok;
                connectionFailCount = 0; // Reset fail count when successful.
            }
            catch (Exception)
            {
                // Backoff example: the first failure sets a retry time one minute ahead, the third
                // sets three minutes, and the sixth and later set ten. A later success resets the
                // count to zero.
                if (bOkToRetry)
                {
                    ConnectionState = WebConnectionState.BadButRetry;
                    connectionFailCount++;
                    if (connectionFailCount > 5)
                        ConnectionRetryTime = DateTime.Now + new TimeSpan(0, 10, 0); // After 5 failures set to 10 minutes.
                    else
                        ConnectionRetryTime = DateTime.Now + new TimeSpan(0, connectionFailCount, 0); // One more minute for every failure.
                }
                else
                {
                    // Without retry, the state becomes Bad and the fail count and retry time are
                    // left unchanged.
                    ConnectionState = WebConnectionState.Bad;
                }
            }
            return responseData;
        }

        /// <summary>
        /// Same exchange as APIRequestAsync, but it also keeps the HTTP response in
        /// _HttpResponseMessage so callers can test the status code after it returns.
        /// </summary>
        public async Task<byte[]> APIRequestAsyncV2(APIRequestMessage apiRequestMessage, bool bOkToRetry = false)
        {
            byte[] responseData = null;
            // Clearing the field first means a failed send leaves null rather than the response
            // from an earlier call, which could otherwise pass a caller's status test.
            _HttpResponseMessage = null;
            try
            {
                apiRequestMessage.Token = this.SessionToken;
                apiRequestMessage.Key = this.UserKey;

                HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, this.ServerURL);

                ByteArrayContent requestContent = new ByteArrayContent(apiRequestMessage.RequestData);
                requestMessage.Content = requestContent;
                requestContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                requestContent.Headers.ContentLength = apiRequestMessage.RequestData.Length;

                // Stored before the body is read. If reading the body then throws, the field still
                // holds this response while ConnectionState goes to Bad or BadButRetry.
                _HttpResponseMessage = await httpClient.SendAsync(requestMessage).ConfigureAwait(false);

                responseData = await _HttpResponseMessage.Content.ReadAsByteArrayAsync();

                ConnectionState = WebConnectionState.Ok;
                connectionFailCount = 0; // Reset fail count when successful.
            }
            catch (Exception)
            {
                // The same backoff as in APIRequestAsync, sharing one fail counter, so failures in
                // either helper add to the same retry delay.
                if (bOkToRetry)
                {
                    ConnectionState = WebConnectionState.BadButRetry;
                    connectionFailCount++;
                    if (connectionFailCount > 5)
                        ConnectionRetryTime = DateTime.Now + new TimeSpan(0, 10, 0); // After 5 failures set to 10 minutes.
                    else
                        ConnectionRetryTime = DateTime.Now + new TimeSpan(0, connectionFailCount, 0); // One more minute for every failure.
                }
                else
                {
                    ConnectionState = WebConnectionState.Bad;
                }
            }
            return responseData;
        }
    }
}
