// Stand-in for the web API server that NorbeVia's APIClient posts to; the maker's server is not
// rebuilt. Start: dotnet run --project stubs/ApiServer -- http://127.0.0.1:5080/
// then set NORBEVIA_SERVER_URL=http://127.0.0.1:5080/api/selnerel for the client.
namespace ApiServer
{
    using global::SelnerelWebAPIShared;
    using Newtonsoft.Json;
    using System;
    using System.Data;
    using System.IO;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;

    public static class StandInServer
    {
        public static void Main(string[] args)
        {
            Start(args[0]);
            Console.WriteLine("Stand-in API server listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts listening on the prefix (e.g. http://127.0.0.1:5080/) and serves requests in the
        /// background until the returned listener is stopped.
        /// </summary>
        public static HttpListener Start(string sPrefix)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(sPrefix);
            listener.Start();
            Task.Run(() => Serve(listener));
            return listener;
        }

        private static async Task Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    break; // Listener stopped.
                }

                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                try
                {
                    byte[] responseData = HandleRequest(body.ToArray());
                    context.Response.ContentType = "application/octet-stream";
                    context.Response.OutputStream.Write(responseData, 0, responseData.Length);
                }
                catch (Exception)
                {
                    context.Response.StatusCode = (int)HttpStatusCode.InternalServerError; // Not a packed request.
                }
                context.Response.Close();
            }
        }

        /// <summary>
        /// Unpacks one request and returns the packed response of the matching type.
        /// </summary>
        public static byte[] HandleRequest(byte[] requestData)
        {
            APIRequestMessage requestMessage = new APIRequestMessage();
            requestMessage.UnpackRequest(requestData);
            APIRequestObject request = requestMessage.RequestObject;

            string sRequestName = request.GetType().Name;
            Type responseType = typeof(APIResponseMessage).Assembly.GetType(typeof(APIResponseMessage).Namespace + "." + sRequestName.Substring(0, sRequestName.Length - "Request".Length) + "Response");
            object response = Activator.CreateInstance(responseType);

            switch (response)
            {
                case EchoResponse echo:
                    echo.textEchoed = ((EchoRequest)request).textToEcho;
                    break;
                case CheckLiveResponse live:
                    live.isEnabled = true;
                    break;
                case CheckUserResponse user:
                    user.ResponseCode = APIResponseCode.nc_ClientNotEnrolled; // Entitlement check: stays in force.
                    break;
                case CheckUserUpdateResponse userUpdate:
                    userUpdate.bAllowed = false; // Entitlement check: stays in force.
                    break;
                case AddUserResponse r: r.ResponseCode = APIResponseCode.nc_Success; break;
                case GetAckCountResponse r: r.ResponseCode = APIResponseCode.nc_Success; break;
                case GetAcksResponse r: r.ResponseCode = APIResponseCode.nc_Success; break;
                case VerifyAcksResponse r: r.ResponseCode = APIResponseCode.nc_Success; break;
                case GetBankInfoResponse r: r.ResponseCode = APIResponseCode.nc_Success; break;
                case GetPublicIPResponse r: r.ResponseCode = APIResponseCode.nc_Success; break;
                case SendTaxReturnResponse r: r.success = true; break;
                case BankProductResponse r: r.success = true; break;
                case ResetBankPasswordResponse r: r.Status = ResetBankPasswordResponse.ResetBankPasswordStatus.nsSuccess; break;
                case CheckPreAckResponse r: r.Status = PreAckStatus.Success; break;
                case GetUpdateResponse r: r.Status = UpdateState.UpToDate; break;
                case UpdateBankEnrollResponse r: r.Success = true; break;
                case MessagesResponse messages:
                    DataTable table = new DataTable("Messages");
                    table.Columns.Add("Type");
                    table.Columns.Add("Message");
                    table.Rows.Add(((MessagesRequest)request).NotUsedAtThisTime, "Message from the stand-in server.");
                    messages.sTableData = JsonConvert.SerializeObject(table);
                    break;
            }

            APIResponseMessage responseMessage = new APIResponseMessage();
            responseMessage.ResponseObject = response;
            responseMessage.PackageResponse();
            return responseMessage.ResponseData;
        }
    }
}
