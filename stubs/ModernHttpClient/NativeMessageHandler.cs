// Stand-in for ModernHttpClient's NativeMessageHandler, which no registry here serves: it hands
// every request on to the framework's HttpClientHandler.
namespace ModernHttpClient
{
    using System.Net.Http;

    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
