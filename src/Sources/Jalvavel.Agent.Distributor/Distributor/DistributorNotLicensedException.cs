namespace Jalvavel.Agent.Distributor
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using Jalvavel.Agent.Execution;

    /// <summary>
    /// Distributor not licensed exception.
    /// </summary>
    [Serializable]
    public class DistributorNotLicensedException : NotLicensedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistributorNotLicensedException"/> class.
        /// </summary>
        /// <param name="innerException">The internal exception.</param>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="feature">The required feature.</param>
        public DistributorNotLicensedException(
            Exception innerException, Uri baseUri, string feature)
            : base(
                string.Format(CultureInfo.InvariantCulture, "Could not obtain a valid license to execute Protected Code. Request round-trip to Distributor Service at: {0} failed; see InnerException for details. (Required Feature: {1}).", baseUri, feature), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributorNotLicensedException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected DistributorNotLicensedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
