namespace Jalvavel.Agent.Distributor
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using Jalvavel.Agent.Execution;

    /// <summary>
    /// Represents a not licensed invalid named user exception.
    /// </summary>
    [Serializable]
    public class NotLicnesedInvalidNamedUserException : NotLicensedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotLicnesedInvalidNamedUserException"/> class.
        /// </summary>
        /// <param name="innerException">The internal exception.</param>
        public NotLicnesedInvalidNamedUserException(Exception innerException)
            : base(
                string.Format(CultureInfo.InvariantCulture, "Configured NamedUser function either returned null or threw an unhandled exception. If configured NamedUser must always return a valid string. See InnerException: {0}", innerException), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotLicnesedInvalidNamedUserException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected NotLicnesedInvalidNamedUserException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
