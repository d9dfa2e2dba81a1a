/*
 * Tests the RSA signing helpers and the MIME sniffing helper with one 2048-bit key shared by all
 * tests. Parameters are signed with the private key and checked with the public key in several key
 * encodings. The signed text is also checked against the framework's own verification, which pins
 * down its canonical form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ScsSDK.Utils;
using Xunit;

public class UtilsTests
{
    private static readonly RSA key = RSA.Create(2048);

    private static Dictionary<string, string> Parameters()
    {
        // Mixed-case keys and empty or null values test the canonical string: "B" sorts before
        // "a", and "c" and "d" are left out, giving "B=3&a=1&b=2".
        return new Dictionary<string, string> { ["b"] = "2", ["B"] = "3", ["a"] = "1", ["c"] = "", ["d"] = null };
    }

    private static string TempFile(string text)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        return path;
    }

    public static IEnumerable<object[]> Keys()
    {
        // Each row pairs one private-key form with the public key in a matching form. The bools
        // make the helpers read the key from a file path, as in the last row.
        string pkcs8 = key.ExportPkcs8PrivateKeyPem(), publicPem = key.ExportSubjectPublicKeyInfoPem();
        yield return new object[] { pkcs8, false, publicPem, false };
        yield return new object[] { key.ExportRSAPrivateKeyPem(), false, publicPem, false };
        yield return new object[] { Convert.ToBase64String(key.ExportPkcs8PrivateKey()), false, Convert.ToBase64String(key.ExportSubjectPublicKeyInfo()), false };
        yield return new object[] { TempFile(pkcs8), true, TempFile(publicPem), true };
    }

    [Theory]
    [MemberData(nameof(Keys))]
    public void SignedParametersPassTheCheck(string privateKey, bool privateFromFile, string publicKey, bool publicFromFile)
    {
        var parameters = Parameters();
        parameters.Add("sign", Rsa2Util.RSASign(parameters, privateKey, "utf-8", privateFromFile, "RSA2"));
        Assert.True(Rsa2Util.RSACheck(parameters, publicKey, "utf-8", "RSA2", publicFromFile));
    }

    [Fact]
    public void SignedTextIsSortedByKeyWithoutSignAndEmptyValues()
    {
        var parameters = Parameters();
        // A stale "sign" entry shows that the sign parameter is left out of the signed text.
        parameters.Add("sign", "old");
        byte[] signature = Convert.FromBase64String(Rsa2Util.RSASign(parameters, key.ExportPkcs8PrivateKeyPem(), "utf-8", false, "RSA2"));
        // SHA-256 with PKCS#1 padding over the expected string verifies, which is what "RSA2"
        // produces here.
        Assert.True(key.VerifyData(Encoding.UTF8.GetBytes("B=3&a=1&b=2"), signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
    }

    [Fact]
    public void CheckFailsOnChangedValueMissingSignOrOtherSignType()
    {
        string publicPem = key.ExportSubjectPublicKeyInfoPem();
        var parameters = Parameters();
        parameters.Add("sign", Rsa2Util.RSASign(parameters, key.ExportPkcs8PrivateKeyPem(), "utf-8", false, "RSA"));
        Assert.True(Rsa2Util.RSACheck(parameters, publicPem, "utf-8", "RSA", false));
        // A signature made as "RSA" fails when checked as "RSA2", so the sign type changes the
        // algorithm.
        Assert.False(Rsa2Util.RSACheck(parameters, publicPem, "utf-8", "RSA2", false));

        parameters["a"] = "9";
        Assert.False(Rsa2Util.RSACheck(parameters, publicPem, "utf-8", "RSA", false));
        parameters["a"] = "1";
        parameters.Remove("sign");
        Assert.False(Rsa2Util.RSACheck(parameters, publicPem, "utf-8", "RSA", false));
    }

    [Theory]
    [InlineData(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 }, "image/jpeg")]
    [InlineData(new byte[] { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61 }, "image/gif")]
    [InlineData(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A }, "image/png")]
    [InlineData(new byte[] { 0x42, 0x4D, 0x36, 0x00 }, "image/bmp")]
    [InlineData(new byte[] { 0x25, 0x50, 0x44, 0x46 }, "application/octet-stream")]
    [InlineData(new byte[] { 0xFF }, "application/octet-stream")]
    public void MimeTypeIsToldFromFirstBytes(byte[] content, string mimeType)
    {
        // Only the leading bytes decide the result. Content matching none of the image signatures
        // falls back to application/octet-stream, even a single byte.
        Assert.Equal(mimeType, SendyUtils.GetMimeType(content));
    }
}
