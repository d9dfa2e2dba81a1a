// Stand-in for the two open platforms that ScsSDK and SopSDK post to. It checks each request's
// sign with the caller's public key, keeps what it is sent in memory, answers from that and signs
// every reply with the platform's private key (keys in stubs/keys). It also stands in for the COS
// login and the upload API that sdkTest calls, answering by path whatever the host, so the
// program reaches it as its HTTP proxy (the upload API over HTTPS, see Tunnel); their records are
// in data.json.
using System.Collections.Concurrent;
using System.IO.Pipelines;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Connections;

Stub.Build(args).Run();

public class Stub
{
    private readonly RSA callerKey = RSA.Create(), platformKey = RSA.Create();
    private readonly JsonNode data;
    private readonly ConcurrentDictionary<string, (byte[] Bytes, string Type)> files = new();
    private readonly List<JsonObject> notices = new(), messages = new();
    private readonly Dictionary<string, JsonObject> contents = new(), orgs = new(), orghomes = new();
    private int next;

    private Stub(string dir)
    {
        callerKey.ImportFromPem(File.ReadAllText(Path.Combine(dir, "keys", "caller_public.pem")));
        platformKey.ImportFromPem(File.ReadAllText(Path.Combine(dir, "keys", "platform_private.pem")));
        data = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "data.json")));
    }

    public static WebApplication Build(string[] args)
    {
        WebApplication app = null;
        var builder = WebApplication.CreateBuilder(args);
        builder.WebHost.ConfigureKestrel(options =>
        {
            options.ConfigureHttpsDefaults(https => https.ServerCertificate = X509Certificate2.CreateFromPemFile(
                Path.Combine(AppContext.BaseDirectory, "keys", "tls_cert.pem"), Path.Combine(AppContext.BaseDirectory, "keys", "tls_private.pem")));
            options.ConfigureEndpointDefaults(listen => listen.Use(next => connection => Tunnel(connection, next, app)));
        });
        app = builder.Build();
        var stub = new Stub(AppContext.BaseDirectory);
        app.MapPost("/scs/{**method}", (string method, HttpRequest request) => stub.Handle(stub.Scs, method, request));
        app.MapPost("/sop/{**method}", (string method, HttpRequest request) => stub.Handle(stub.Sop, method, request));
        app.MapGet("/CosCenter.aspx", (string cosNum) => stub.School(cosNum) is JsonNode school
            ? Results.Json(new JsonObject { ["F_CosUrl"] = (string)school["cosUrl"] }) : Results.NotFound());
        app.MapPost("/m_IntegratedMenu/CosApp.aspx", stub.Login);
        app.MapPost("/{cos}/m_IntegratedMenu/CosApp.aspx", stub.Login);
        app.MapPost("/s3/fileUpload", stub.FileUpload);
        app.MapGet("/files/{id}/{name}", (string id) => stub.files.TryGetValue(id, out var file) ? Results.File(file.Bytes, file.Type) : Results.NotFound());
        return app;
    }

    // As a proxy, answers CONNECT by joining the connection to the stand-in's own https URL, where
    // the certificate in keys/tls_cert.pem serves upload-api.example; other connections go on as HTTP.
    private static async Task Tunnel(ConnectionContext connection, ConnectionDelegate next, WebApplication app)
    {
        PipeReader input = connection.Transport.Input;
        ReadResult read = await input.ReadAsync();
        if (Encoding.ASCII.GetString(read.Buffer.Slice(0, Math.Min(8, read.Buffer.Length))) != "CONNECT ")
        {
            input.AdvanceTo(read.Buffer.Start);
            await next(connection);
            return;
        }
        input.AdvanceTo(read.Buffer.End);
        await connection.Transport.Output.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
        var https = new Uri(app.Urls.First(url => url.StartsWith("https:")));
        using var server = new TcpClient();
        await server.ConnectAsync(https.Host, https.Port);
        NetworkStream stream = server.GetStream();
        await Task.WhenAny(input.CopyToAsync(stream), stream.CopyToAsync(connection.Transport.Output));
    }

    private async Task<IResult> Handle(Func<string, Call, object> route, string method, HttpRequest request)
    {
        var form = await request.ReadFormAsync();
        var fields = form.ToDictionary(field => field.Key, field => field.Value.ToString());
        var reply = new Dictionary<string, string> { ["sign_type"] = "RSA2", ["charset"] = "utf-8", ["version"] = "1.0" };
        try
        {
            if (!SignIsValid(fields))
            {
                throw new PlatformError("isv.invalid-signature", "the sign does not match the request");
            }
            var call = new Call(fields, form.Files, JsonNode.Parse(fields.GetValueOrDefault("biz_content") ?? "{}").AsObject(), request);
            object result;
            lock (this)
            {
                result = route(method, call);
            }
            reply["code"] = "10000";
            reply["msg"] = "Success";
            if (result != null)
            {
                reply["biz_result"] = JsonSerializer.Serialize(result);
            }
        }
        catch (PlatformError e)
        {
            reply["code"] = "40004";
            reply["msg"] = "Business Failed";
            reply["sub_code"] = e.SubCode;
            reply["sub_msg"] = e.Message;
        }
        reply["sign"] = Convert.ToBase64String(platformKey.SignData(Encoding.UTF8.GetBytes(SignContent(reply)), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        return Results.Json(reply);
    }

    private bool SignIsValid(Dictionary<string, string> fields)
    {
        var hash = fields.GetValueOrDefault("sign_type") == "RSA" ? HashAlgorithmName.SHA1 : HashAlgorithmName.SHA256;
        try
        {
            byte[] sign = Convert.FromBase64String(fields.GetValueOrDefault("sign") ?? "");
            return callerKey.VerifyData(Encoding.UTF8.GetBytes(SignContent(fields)), sign, hash, RSASignaturePadding.Pkcs1);
        }
        catch (FormatException)
        {
            return false;
        }
    }

    // Every field but sign that has a value, sorted by key, as key=value joined by "&".
    private static string SignContent(Dictionary<string, string> fields)
    {
        return string.Join("&", fields.Where(field => field.Key != "sign" && !string.IsNullOrEmpty(field.Value))
            .OrderBy(field => field.Key, StringComparer.Ordinal).Select(field => field.Key + "=" + field.Value));
    }

    private object Scs(string method, Call call)
    {
        switch (method)
        {
            case "common/file/upload":
                return new { file_url = Upload(call, "upload_file", false) };
            case "common/image/upload":
                return new { image_url = Upload(call, "upload_image", true) };
            case "wechat/message/attend":
                call.Need("to_mobile");
                notices.Add(call.Biz);
                return null;
        }
        throw new PlatformError("isv.invalid-method", "no such method: " + method);
    }

    private object Sop(string method, Call call)
    {
        switch (method)
        {
            case "common/file/upload":
                string url = Upload(call, "upload_file", false);
                return new { attr_no = url.Split('/')[^2], attr_url = url };
            case "common/image/upload":
                return new { image_url = Upload(call, "upload_image", true) };
            case "message/content/create":
                return new { content_id = Add(contents, "C", call.Biz) };
            case "message/content/recall":
                return contents.Remove(call.Need("content_id")) ? null : throw new PlatformError("isv.content-not-exist", "no such content_id");
            case "template/message/send":
                return SendTemplate(call);
            case "organization/create/apply":
                return new { org_no = Add(orgs, "ORG", Attach(call, Status(call.Biz, "submitted"), "org_code_file", "non_org_code_file")) };
            case "organization/create/status":
                return StatusOf(orgs.GetValueOrDefault(call.Need("org_no")) ?? throw new PlatformError("isv.org-not-exist", "no such org_no"));
            case "orghome/create/apply":
                return CreateOrghome(call);
            case "orghome/create/status":
                return StatusOf(orghomes.Values.FirstOrDefault(home => (string)home["orghome_no"] == call.Need("orghome_no"))
                    ?? throw new PlatformError("isv.orghome-not-exist", "no such orghome_no"));
            case "orghome/info/modify":
                Attach(call, Copy(call, Orghome(call), "orghome_name", "introduction"), "back_pic_file", "head_pic_file");
                return null;
            case "orghome/aboard/apply":
                Status(Orghome(call), "listed");
                return null;
            case "orghome/debark/apply":
                Status(Orghome(call), "delisted");
                return null;
            case "orghome/menu/set":
                Orghome(call)["menus"] = JsonNode.Parse(call.Need("menus"));
                return null;
            case "orghome/menu/get":
                return new { menus = Orghome(call)["menus"] ?? new JsonArray() };
            case "orghome/reveal/set":
                Copy(call, Orghome(call), "cmblife_show", "cmbapp_show");
                return null;
            case "orghome/favorite/count":
                Orghome(call);
                return new { favorite_count = ((data["favorites"][call.Field("app_no")] as JsonArray)?.Count ?? 0).ToString() };
        }
        throw new PlatformError("isv.invalid-method", "no such method: " + method);
    }

    private string Add(Dictionary<string, JsonObject> records, string prefix, JsonObject record)
    {
        string id = prefix + Interlocked.Increment(ref next);
        records[id] = record;
        return id;
    }

    private static JsonObject Status(JsonObject record, string status)
    {
        record["status_code"] = status;
        record["reason_text"] = "";
        return record;
    }

    private static object StatusOf(JsonObject record) => new { status_code = (string)record["status_code"], reason_text = (string)record["reason_text"] };

    private static JsonObject Copy(Call call, JsonObject record, params string[] names)
    {
        foreach (string name in names.Where(name => call.Get(name) != null))
        {
            record[name] = call.Get(name);
        }
        return record;
    }

    // Stores the images sent under the names and keeps their URLs in the record.
    private JsonObject Attach(Call call, JsonObject record, params string[] names)
    {
        foreach (string name in names.Where(name => call.Files.GetFile(name) != null))
        {
            record[name] = Upload(call, name, true);
        }
        return record;
    }

    private JsonObject Orghome(Call call) => orghomes.GetValueOrDefault(call.Field("app_no")) ?? throw new PlatformError("isv.orghome-not-exist", "the app has no orghome");

    private object CreateOrghome(Call call)
    {
        if (!orgs.ContainsKey(call.Need("org_no")))
        {
            throw new PlatformError("isv.org-not-exist", "no such org_no");
        }
        var home = Attach(call, Status(call.Biz, "created"), "back_pic_file", "head_pic_file");
        home["orghome_no"] = "OH" + Interlocked.Increment(ref next);
        orghomes[call.Field("app_no")] = home;
        return new { orghome_no = (string)home["orghome_no"] };
    }

    private object SendTemplate(Call call)
    {
        var values = new JsonArray();
        var paramValues = JsonNode.Parse(call.Get("paramValues") ?? "{}").AsObject();
        for (int i = 1; paramValues.TryGetPropertyValue("value" + i, out var value); i++)
        {
            values.Add(value?.ToString());
        }
        messages.Add(new JsonObject { ["template_id"] = call.Need("template_id"), ["to_user_id"] = call.Need("to_user_id"), ["values"] = values });
        return null;
    }

    private string Upload(Call call, string name, bool imageOnly)
    {
        return Save(call.Request, call.Files.GetFile(name) ?? throw new PlatformError("isv.missing-file", name + " is required"), imageOnly);
    }

    // Keeps the file's bytes and gives the URL that serves them back.
    private string Save(HttpRequest request, IFormFile file, bool imageOnly)
    {
        using var stream = new MemoryStream();
        file.CopyTo(stream);
        byte[] bytes = stream.ToArray();
        if (imageOnly && !IsImage(bytes))
        {
            throw new PlatformError("isv.invalid-image", file.Name + " is not a jpg, gif or png image");
        }
        string id = Interlocked.Increment(ref next).ToString();
        files[id] = (bytes, file.ContentType ?? "application/octet-stream");
        return $"{request.Scheme}://{request.Host}/files/{id}/{Uri.EscapeDataString(Path.GetFileName(file.FileName))}";
    }

    private JsonNode School(string cosNum) => data["schools"].AsArray().FirstOrDefault(school => (string)school["cosNum"] == cosNum);

    private async Task<IResult> Login(HttpRequest request)
    {
        var form = await request.ReadFormAsync();
        var user = School(form["cosNum"])?["users"].AsArray()
            .FirstOrDefault(user => (string)user["account"] == form["userName"] && (string)user["password"] == form["passWord"]);
        return Results.Json(user != null
            ? new JsonObject { ["ret"] = "1", ["userName"] = (string)user["userName"] }
            : new JsonObject { ["ret"] = "0", ["msg"] = "アカウント又はパスワードが正しくありません。" });
    }

    private async Task<IResult> FileUpload(HttpRequest request)
    {
        var form = await request.ReadFormAsync();
        if (!data["secretKeys"].AsArray().Any(key => (string)key == form["secretKey"]))
        {
            return Results.Json(new JsonObject { ["code"] = "401", ["errMsg"] = "secretKey is not valid" });
        }
        if (form.Files.GetFile("uploadFile") is not IFormFile file)
        {
            return Results.Json(new JsonObject { ["code"] = "400", ["errMsg"] = "uploadFile is required" });
        }
        return Results.Json(new JsonObject { ["code"] = "200", ["result"] = new JsonObject { ["fileUrl"] = Save(request, file, false) } });
    }

    private static bool IsImage(byte[] b) => b.Length > 3
        && ((b[0] == 0xFF && b[1] == 0xD8) || (b[0] == 'G' && b[1] == 'I' && b[2] == 'F') || (b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G'));
}

// A request's fields, files and parsed biz_content.
public record Call(Dictionary<string, string> Fields, IFormFileCollection Files, JsonObject Biz, HttpRequest Request)
{
    public string Get(string name) => Biz[name]?.ToString();

    public string Need(string name) => string.IsNullOrEmpty(Get(name)) ? throw new PlatformError("isv.missing-parameter", name + " is required") : Get(name);

    public string Field(string name) => string.IsNullOrEmpty(Fields.GetValueOrDefault(name)) ? throw new PlatformError("isv.missing-parameter", name + " is required") : Fields[name];
}

// An error reply: its sub_code and sub_msg.
public class PlatformError(string subCode, string subMsg) : Exception(subMsg)
{
    public string SubCode => subCode;
}
