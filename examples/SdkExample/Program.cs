/*
 * Console demo that points both SDKs at a local server by overwriting their static BASE_URLs. It
 * sends an SCS attendance notice, then creates and recalls an SOP message content, and prints each
 * reply body and whether its sign verifies with the platform public key.
 */
using System;
using ScsSDK;
using ScsSDK.Request;
using SopSDK;
using SopSDK.Request;

namespace SdkExample
{
    /// <summary>
    /// Sends one request through each library to the stand-in (stubs/StubServer on 127.0.0.1:8090)
    /// with the key files in stubs/keys, and prints each reply and whether its sign checks out.
    /// Run from the repository root.
    /// </summary>
    public class Program
    {
        private const string CallerKey = "stubs/keys/caller_private.pem";
        private const string PlatformKey = "stubs/keys/platform_public.pem";

        public static void Main(string[] args)
        {
            // BASE_URL is static state shared across the process, so it must be set before any
            // Execute call builds its URL from it.
            ScsSdkConfig.BASE_URL = "http://127.0.0.1:8090/scs";
            SopSdkConfig.BASE_URL = "http://127.0.0.1:8090/sop";

            // The true flag makes the client read the key from this path instead of treating the
            // string as PEM text.
            var scsClient = new ScsClient(CallerKey, true);
            var notice = new WechatAttendMessageRequest { ChlidName = "Hanako", Mobile = "09012345678", CosNo = "1001" };
            var attend = scsClient.Execute(notice);
            Console.WriteLine("SCS attendance notice: " + attend.Body);
            Console.WriteLine("  sign checks out: " + attend.checkResponseSign(PlatformKey, true));

            var sopClient = new SopClient(CallerKey, true);
            var content = new MessageContentCreateRequest { AppNo = "app-0001", TitleText = "School trip", LinkUrl = "http://school.example/trip", SendTime = DateTime.Now };
            var created = sopClient.Execute(content);
            Console.WriteLine("SOP content created: " + created.ContentID + " " + created.Body);
            Console.WriteLine("  sign checks out: " + created.checkResponseSign(PlatformKey, true));

            // The recall reuses ContentID from the create reply, so it depends on the create
            // having succeeded.
            var recalled = sopClient.Execute(new MessageContentRecallRequest { AppNo = "app-0001", ContentID = created.ContentID });
            Console.WriteLine("SOP content recalled: " + recalled.Body);
            Console.WriteLine("  sign checks out: " + recalled.checkResponseSign(PlatformKey, true));
        }
    }
}
