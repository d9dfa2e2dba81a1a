/*
 * Wraps one file to upload, taken either from disk or from bytes in memory. A disk file is checked
 * to exist when the item is made, but it is read only when GetContent is first called. The name,
 * content and MIME type are each worked out once and then cached in the fields. The request
 * classes put FileItem values into the map that GetFileParameters returns.
 */
using System;
using System.IO;

namespace ScsSDK.Utils
{
    public class FileItem
    {
        private string fileName;
        private string mimeType;
        private byte[] content;
        private FileInfo fileInfo;

        public FileItem(FileInfo fileInfo)
        {
            if (fileInfo == null || !fileInfo.Exists)
            {
                throw new ArgumentException("fileInfo is null or not exists!");
            }
            this.fileInfo = fileInfo;
        }
        public FileItem(string filePath) : this(new FileInfo(filePath)) { }

        public FileItem(string fileName, byte[] content)
        {

            if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
            if (content == null || content.Length == 0) throw new ArgumentNullException("content");
            this.fileName = fileName;
            this.content = content;
        }

        /// <summary>
        /// 使用指定的名称,待上传的数据,内容类型初始化一个FileItem实例对象.
        /// </summary>
        /// <param name="fileName">服务器端文件名称.</param>
        /// <param name="content">内容数据.</param>
        /// <param name="mimeType">数据类型，如图片image/jpeg等</param>
        public FileItem(string fileName, byte[] content, string mimeType) : this(fileName, content)
        {
            if (string.IsNullOrEmpty(mimeType)) throw new ArgumentNullException("mimeType");
            this.mimeType = mimeType;
        }

        public string GetFileName()
        {
            // For a disk file the name sent is the full path, not just the file name.
            if (fileName == null && fileInfo != null && fileInfo.Exists)
            {
                fileName = fileInfo.FullName;
            }
            return fileName;
        }
        public string GetMimeType()
        {
            if (mimeType == null)
            {
                // This is worked out from the bytes, so for a disk file it forces the file to be
                // read.
                mimeType = SendyUtils.GetMimeType(this.GetContent());
            }
            return mimeType;
        }
        public byte[] GetContent()
        {
            // If the file vanished after construction, Exists is false and null is returned.
            if (content == null && fileInfo != null && fileInfo.Exists)
            {
                using (var stream = fileInfo.OpenRead())
                {
                    content = new byte[stream.Length];
                    stream.Read(content, 0, content.Length);
                }
            }
            return content;
        }
    }
}
