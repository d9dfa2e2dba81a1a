/*
 * Classifies a byte array by its leading signature bytes as JPEG, GIF, PNG or BMP. Anything else
 * gives application/octet-stream, including null and arrays shorter than four bytes.
 */
namespace ScsSDK.Utils
{
    /// <summary>
    /// Tells a file's MIME type from its first bytes.
    /// </summary>
    public static class SendyUtils
    {
        public static string GetMimeType(byte[] fileData)
        {
            // Four bytes are required even for the BMP and JPEG checks, which read only two or
            // three, so a bare three-byte JPEG header falls through to the default.
            if (fileData != null && fileData.Length >= 4)
            {
                if (fileData[0] == 0xFF && fileData[1] == 0xD8 && fileData[2] == 0xFF)
                {
                    return "image/jpeg";
                }
                if (fileData[0] == 'G' && fileData[1] == 'I' && fileData[2] == 'F' && fileData[3] == '8')
                {
                    return "image/gif";
                }
                if (fileData[0] == 0x89 && fileData[1] == 'P' && fileData[2] == 'N' && fileData[3] == 'G')
                {
                    return "image/png";
                }
                if (fileData[0] == 'B' && fileData[1] == 'M')
                {
                    return "image/bmp";
                }
            }
            return "application/octet-stream";
        }
    }
}
