using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using ScsSDK;
using SopSDK;
using Xunit;

/// <summary>
/// Starts the stand-in on a free port of 127.0.0.1 for the tests of the "stub" collection, points
/// both SDKs at it and sends every request through it as a proxy, as 001_sdkTest's hosts are fixed.
/// </summary>
public class StubFixture : IDisposable
{
    private readonly WebApplication app = Stub.Build(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });

    public StubFixture()
    {
        app.Start();
        string url = app.Urls.First();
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
    }
}

[CollectionDefinition("stub")]
public class StubCollection : ICollectionFixture<StubFixture>
{
}
