using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using ScsSDK;
using SopSDK;
using Xunit;

/// <summary>
/// Starts the stand-in on a free port of 127.0.0.1 for the tests of the "stub" collection, points
/// both SDKs at it and sends every request through it as a proxy, as sdkTest's hosts are fixed.
/// Its certificate for the upload API is trusted (as the current user's root) while the tests run.
/// </summary>
public class StubFixture : IDisposable
{
    private readonly WebApplication app = Stub.Build(new[] { "--urls", "http://127.0.0.1:0;https://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });

    private readonly X509Store roots = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
    private readonly X509Certificate2 certificate = X509Certificate2.CreateFromPem(File.ReadAllText(KeyFile("tls_cert.pem")));

    public StubFixture()
    {
        roots.Open(OpenFlags.ReadWrite);
        roots.Add(certificate);
        app.Start();
        string url = app.Urls.First(url => url.StartsWith("http:"));
        ScsSdkConfig.BASE_URL = url + "/scs";
        SopSdkConfig.BASE_URL = url + "/sop";
        HttpClient.DefaultProxy = new WebProxy(url);
    }

    public static string KeyFile(string name)
    {
        return Path.Combine(AppContext.BaseDirectory, "keys", name);
    }

    public void Dispose()
    {
        app.StopAsync().Wait();
        roots.Remove(certificate);
        roots.Dispose();
    }
}

[CollectionDefinition("stub")]
public class StubCollection : ICollectionFixture<StubFixture>
{
}
