/*
 * Exception for SDK errors. Besides the usual constructors it can carry a server error code and
 * message, and only the two-string constructor fills them.
 */
using System;

namespace ScsSDK
{
    public class ScsException : Exception
    {
        private string errorCode;
        private string errorMsg;

        public ScsException() : base()
        {

        }

        public ScsException(string message) : base(message)
        {

        }

        protected ScsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {

        }

        public ScsException(string message, Exception innerException) : base(message, innerException)
        {

        }

        /// <summary>
        /// The message joins both parts with a colon, so ("E1", "bad sign") gives "E1:bad sign".
        /// The other constructors leave ErrorCode and ErrorMsg null.
        /// </summary>
        public ScsException(string errorCode, string errorMsg) : base(errorCode + ":" + errorMsg)
        {
            this.errorCode = errorCode;
            this.errorMsg = errorMsg;
        }

        public string ErrorCode
        {
            get
            {
                return this.errorCode;
            }
        }

        public string ErrorMsg
        {
            get
            {
                return this.errorMsg;
            }
        }
    }
}
