/*
 * Runs the console program through Main with login or upload arguments and checks the one trimmed
 * text it prints, failure messages included. The tests share the "stub" collection, so they run
 * against the server its fixture starts.
 */
using System;
using System.IO;
using System.Net.Http;
using Xunit;

/// <summary>
/// sdkTest as it is started, with its fixed hosts reached through the stand-in as a proxy.
/// </summary>
[Collection("stub")]
public class ProgramTests
{
    private static string Run(params string[] args)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // Console.Out is process-wide, so it is put back in finally even when Main throws;
        // otherwise later output would keep landing in this buffer.
        Console.SetOut(output);
        try
        {
            sdkTest.Program.Main(args);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString().Trim();
    }

    [Theory]
    [InlineData("tanaka", "sakura1001", "1001", "田中 太郎")]
    [InlineData("suzuki", "momiji2002", "2002", "鈴木 花子")]
    public void LoginPrintsTheUserName(string account, string password, string cosNum, string userName)
    {
        Assert.Equal(userName, Run("login", account, password, cosNum));
    }

    [Fact]
    public void UploadPrintsUrlServingTheFile()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "report");
        string url = Run("upload", "sk-upload-0001", path);
        Assert.StartsWith("https://upload-api.example/", url);
        // Fetching the returned URL checks that the server serves back the text written to the
        // temp file.
        Assert.Equal("report", new HttpClient().GetStringAsync(url).Result);
    }

    [Fact]
    public void FailuresPrintTheirMessage()
    {
        Assert.Equal("アカウント又はパスワードが正しくありません。", Run("login", "tanaka", "wrong", "1001"));
        Assert.StartsWith("ログインできません！", Run("login", "tanaka", "sakura1001", "9999"));
        Assert.Equal("401 secretKey is not valid", Run("upload", "wrong", Path.GetTempFileName()));
        Assert.Equal("fileInfo is null or not exists!", Run("upload", "sk-upload-0001", "/no/such/file"));
    }
}
