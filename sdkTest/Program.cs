/*
 * Command-line tool with two modes chosen by the first argument. In login mode it fills the
 * UserInfo singleton and prints the user name or the failure message. In upload mode it sends a
 * file with a secret key and prints the file's URL or the error.
 */
using System;
using ScsSDK.Utils;
using sdkTest.tool;

namespace sdkTest
{
    public class Program
    {
        public static void Main(string[] args)
        {
            try
            {
                if (args.Length == 4 && args[0] == "login")
                {
                    UserInfo info = UserInfo.getInstance();
                    info.Account = args[1];
                    info.Pwd = args[2];
                    info.CosNum = args[3];
                    string msg;
                    Console.WriteLine(info.login(out msg) ? info.UserName : msg);
                }
                else if (args.Length == 3 && args[0] == "upload")
                {
                    FileUploadRsp rsp = Webtool.callUpload(args[1], new FileItem(args[2]));
                    // Prints FileUrl when it is set; otherwise it prints the code, followed by
                    // ErrMsg, or by Msg when ErrMsg is null.
                    Console.WriteLine(rsp.FileUrl ?? rsp.Code + " " + (rsp.ErrMsg ?? rsp.Msg));
                }
                else
                {
                    Console.WriteLine("usage: sdkTest login <account> <password> <cosNum>");
                    Console.WriteLine("       sdkTest upload <secretKey> <file>");
                }
            }
            catch (ArgumentException e)
            {
                // Bad input, such as a file that does not exist.
                Console.WriteLine(e.Message);
            }
        }
    }
}
