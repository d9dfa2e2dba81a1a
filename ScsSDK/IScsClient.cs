namespace ScsSDK
{
    /// <summary>
    /// A client that signs a request, posts it and parses the reply into its response type.
    /// </summary>
    public interface IScsClient
    {
        T Execute<T>(ScsRequest<T> request) where T : ScsResponse;
    }
}
