/*
 * Exception type that can carry a separate error code and error message alongside the standard
 * Exception data.
 */
using System;
using System.Runtime.Serialization;

namespace ObdeBex
{
    /// <summary>
    /// 自定义异常类
    /// </summary>
    public class MException : Exception
    {
        /// <summary>
        /// Set only by the code-and-message constructor; every other constructor leaves both fields
        /// null.
        /// </summary>
        private string errorCode;
        private string errorMsg;

        public MException()
            : base()
        {

        }

        public MException(string message)
            : base(message)
        {

        }

        protected MException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
           
        }

        public MException(string message, Exception innerException)
            : base(message, innerException)
        {

        }

        /// <summary>
        /// The base message joins both parts with a colon, so code "E1" and message "missing tid"
        /// give "E1:missing tid".
        /// </summary>
        public MException(string errorCode, string errorMsg):base(errorCode+":"+errorMsg)
        {
            this.errorCode = errorCode;
            this.errorMsg = errorMsg;
        }

        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
        }

        public string ErrorMsg
        {
            get
            {
                return errorMsg;
            }
        }
    }
}
