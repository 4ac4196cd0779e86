namespace Jalvavel.Agent.Distributor
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;

    /// <summary>
    /// Distributor request exception.
    /// </summary>
    [Serializable]
    public class DistributorRequestException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistributorRequestException"/> class.
        /// </summary>
        /// <param name="innerException">The internal exception.</param>
        /// <param name="baseUri">The base uri.</param>
        public DistributorRequestException(Exception innerException, Uri baseUri)
            : base(
                string.Format(CultureInfo.InvariantCulture, "An exception occurred during a request round-trip to the Distributor Service at: {0}; see the InnerException for details.", baseUri), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributorRequestException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected DistributorRequestException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
