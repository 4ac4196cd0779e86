namespace Jalvavel.Agent.Execution
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Thrown when Protected Code cannot obtain a valid license.
    /// </summary>
    [Serializable]
    public class NotLicensedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotLicensedException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public NotLicensedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotLicensedException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The internal exception.</param>
        public NotLicensedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotLicensedException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected NotLicensedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
