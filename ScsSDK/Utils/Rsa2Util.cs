using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace ScsSDK.Utils
{
    /// <summary>
    /// Signs and checks parameters with RSA: "RSA2" is SHA256withRSA, "RSA" SHA1withRSA.
    /// </summary>
    public static class Rsa2Util
    {
        public static string RSASign(IDictionary<string, string> parameters, string privateKeyPem, string charset, bool keyFromFile, string signType)
        {
            byte[] key = ReadKey(privateKeyPem, keyFromFile);
            using (RSA rsa = RSA.Create())
            {
                try
                {
                    rsa.ImportPkcs8PrivateKey(key, out _);
                }
                catch (CryptographicException)
                {
                    // Not PKCS#8, so it is read as a PKCS#1 RSA private key.
                    rsa.ImportRSAPrivateKey(key, out _);
                }
                byte[] data = Encoding.GetEncoding(charset).GetBytes(GetSignContent(parameters));
                return Convert.ToBase64String(rsa.SignData(data, GetHashAlgorithm(signType), RSASignaturePadding.Pkcs1));
            }
        }

        public static bool RSACheck(IDictionary<string, string> parameters, string publicKeyPem, string charset, string signType, bool keyFromFile)
        {
            string sign;
            if (!parameters.TryGetValue("sign", out sign) || string.IsNullOrEmpty(sign))
            {
                return false;
            }
            using (RSA rsa = RSA.Create())
            {
                rsa.ImportSubjectPublicKeyInfo(ReadKey(publicKeyPem, keyFromFile), out _);
                byte[] data = Encoding.GetEncoding(charset).GetBytes(GetSignContent(parameters));
                return rsa.VerifyData(data, Convert.FromBase64String(sign), GetHashAlgorithm(signType), RSASignaturePadding.Pkcs1);
            }
        }

        /// <summary>
        /// Every parameter but "sign" that has a value, sorted by key, as key=value joined by "&amp;".
        /// </summary>
        private static string GetSignContent(IDictionary<string, string> parameters)
        {
            return string.Join("&", parameters
                .Where(p => p.Key != "sign" && !string.IsNullOrEmpty(p.Value))
                .OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + p.Value));
        }

        private static HashAlgorithmName GetHashAlgorithm(string signType)
        {
            return signType == "RSA" ? HashAlgorithmName.SHA1 : HashAlgorithmName.SHA256;
        }

        /// <summary>
        /// The key's DER bytes from PEM text, with or without its BEGIN/END lines, or from the file
        /// holding it.
        /// </summary>
        private static byte[] ReadKey(string key, bool keyFromFile)
        {
            string pem = keyFromFile ? File.ReadAllText(key) : key;
            return Convert.FromBase64String(Regex.Replace(pem, "-----[^-]*-----|\\s", ""));
        }
    }
}
