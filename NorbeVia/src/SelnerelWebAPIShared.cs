namespace SelnerelWebAPIShared
{
    using BaseLibrary;
    using Newtonsoft.Json;
    using System;
    using System.Data;
    using System.IO;

    public static class SharedConstants
    {
        // Key and token a client sends before it has a session of its own.
        public static readonly byte[] DefaultPublicKey = new byte[16];
        public static readonly Guid DefaultPublicToken = Guid.Empty;
    }

    /// <summary>
    /// Json.NET writes enums as numbers by default, so reordering or inserting members changes what
    /// the other side reads.
    /// </summary>
    public enum APIResponseCode { nc_ErrorAccessingDatabase, nc_ClientNotEnrolled, nc_Success };
    public enum PreAckStatus { Failed, Success };
    public enum UpdateState { Error, UpToDate };

    /// <summary>
    /// Base of every request; its public fields travel in the packed request.
    /// </summary>
    public class APIRequestObject
    {
    }

    public class APIRequestMessage
    {
        public byte[] Key;
        public Guid Token;
        public APIRequestObject RequestObject;
        public byte[] RequestData;

        /// <summary>
        /// Frame: key, token, the request's type name, then its public fields as JSON. A missing
        /// key is packed as an empty one.
        /// </summary>
        public void PackageRequest()
        {
            // RequestObject must be set; a null one throws NullReferenceException at GetType.
            MemoryStream ms = new MemoryStream();
            Streamer.WriteByteArray(ms, Key ?? new byte[0]);
            Streamer.WriteGuid(ms, Token);
            // Only the short type name is sent, so client and server must agree on each request
            // class's name.
            Streamer.WriteString(ms, RequestObject.GetType().Name);
            Streamer.WriteString(ms, JsonConvert.SerializeObject(RequestObject));
            RequestData = ms.ToArray();
        }

        /// <summary>
        /// The server's side of PackageRequest; throws when the data is not a packed request.
        /// </summary>
        public void UnpackRequest(byte[] data)
        {
            MemoryStream ms = new MemoryStream(data);
            Key = Streamer.ReadByteArray(ms);
            Token = Streamer.ReadGuid(ms);
            // The type is looked up only in the assembly and namespace of APIRequestObject, so
            // request classes declared elsewhere cannot be unpacked.
            Type requestType = typeof(APIRequestObject).Assembly.GetType(typeof(APIRequestObject).Namespace + "." + Streamer.ReadString(ms));
            RequestObject = (APIRequestObject)JsonConvert.DeserializeObject(Streamer.ReadString(ms), requestType);
        }
    }

    public class APIResponseMessage
    {
        public object ResponseObject;
        public byte[] ResponseData;

        /// <summary>
        /// The server's side of UnpackResponse: the response object's public fields as JSON.
        /// </summary>
        public void PackageResponse()
        {
            MemoryStream ms = new MemoryStream();
            // Unlike a request, no type name is written; the receiver supplies the target object.
            Streamer.WriteString(ms, JsonConvert.SerializeObject(ResponseObject));
            ResponseData = ms.ToArray();
        }

        /// <summary>
        /// Fills ResponseObject's public fields; null or empty data leaves it as it was.
        /// </summary>
        public void UnpackResponse(byte[] data)
        {
            if (data == null || data.Length == 0)
                return;

            // PopulateObject fills an existing instance, so ResponseObject must already hold an
            // object of the expected response type.
            JsonConvert.PopulateObject(Streamer.ReadString(new MemoryStream(data)), ResponseObject);
        }
    }

    public class EchoRequest : APIRequestObject { public string textToEcho; }
    public class CheckLiveRequest : APIRequestObject { public string sTaxYear; }
    public class CheckUserRequest : APIRequestObject { public string clientId; public string efin; }
    public class AddUserObject { }
    public class AddUserRequest : APIRequestObject { public AddUserObject newUser; }
    public class CheckSchemaRequest : APIRequestObject { public string taxYear; public string minVersion; }
    public class SendTaxReturnRequest : APIRequestObject { }
    public class GetAckCountRequest : APIRequestObject { }
    public class GetAcksRequest : APIRequestObject { }
    public class VerifyAcksRequest : APIRequestObject { }
    public class GetBankInfoRequest : APIRequestObject { public string EFIN; public string Version; public string TableName; }
    public class ResetBankPasswordRequest : APIRequestObject { public string EFIN; public string ClientID; public string PriorTableName; public string CurrentTableName; }
    public class GetPublicIPRequest : APIRequestObject { }
    public class CheckPreAckRequest : APIRequestObject { public string TPSSN; public string TaxYear; public string GovCode; public string Bank; }
    public class GetSchemaRequest : APIRequestObject { public string Year; public string GovCode; public string Program; public string SchemaVersion; public string InternalVersion; }
    public class BankProductRequest : APIRequestObject { }
    public class CheckUserUpdateRequest : APIRequestObject { public string sClientID; public string sProgram; }
    public class GetUpdateRequest : APIRequestObject { public string sProgram; public string sVersion; public string sYear; public bool bOverride; }
    public class GetLegacyUpdateRequest : APIRequestObject { public string sClientID; public string sTempVersion; public string sLongTaxYear; }
    public class UploadConfigFilesRequest : APIRequestObject { }
    public class DownloadConfigFilesRequest : APIRequestObject { }
    public class MessagesRequest : APIRequestObject { public string NotUsedAtThisTime; }

    public class UpdateBankEnrollRequest : APIRequestObject
    {
        public string sTableName;
        public string sTableData;

        public void SerializeTable(DataTable table)
        {
            // The table travels as a JSON string inside the request's own JSON, so it is encoded
            // twice.
            sTableData = JsonConvert.SerializeObject(table);
        }
    }

    public class EchoResponse { public string textEchoed; }
    public class CheckLiveResponse { public bool isEnabled; public string reasonDisabled; }
    public class CheckUserResponse { public APIResponseCode ResponseCode; }
    public class AddUserResponse { public APIResponseCode ResponseCode; }
    public class CheckSchemaResponse { }
    public class SendTaxReturnResponse { public bool success; public string message; }
    public class GetAckCountResponse { public APIResponseCode ResponseCode; }
    public class GetAcksResponse { public APIResponseCode ResponseCode; }
    public class VerifyAcksResponse { public APIResponseCode ResponseCode; }
    public class GetBankInfoResponse { public APIResponseCode ResponseCode; }
    public class GetPublicIPResponse { public APIResponseCode ResponseCode; }
    public class CheckPreAckResponse { public PreAckStatus Status; }
    public class GetSchemaResponse { }
    public class BankProductResponse { public bool success; public string message; }
    public class CheckUserUpdateResponse { public bool bAllowed; }
    public class GetUpdateResponse { public UpdateState Status; }
    public class GetLegacyUpdateResponse { }
    public class UpdateBankEnrollResponse { public bool Success; }
    public class UploadConfigFilesResponse { }
    public class DownloadConfigFilesResponse { }

    public class ResetBankPasswordResponse
    {
        /// <summary>
        /// Sent as a number like the other enums, so member order must match on both sides.
        /// </summary>
        public enum ResetBankPasswordStatus { nsBankEFINClientidNotFound, nsSuccess };

        public ResetBankPasswordStatus Status;
    }

    public class MessagesResponse
    {
        public string sTableData;

        public DataTable DeserializeTable()
        {
            // sTableData must hold a table serialized by Json.NET, as SerializeTable produces.
            return JsonConvert.DeserializeObject<DataTable>(sTableData);
        }
    }
}
