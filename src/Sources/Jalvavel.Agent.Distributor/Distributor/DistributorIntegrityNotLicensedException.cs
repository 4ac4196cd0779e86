namespace Jalvavel.Agent.Distributor
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using Jalvavel.Agent.Execution;

    /// <summary>
    /// Distributed integrity not licensed exception.
    /// </summary>
    [Serializable]
    public class DistributorIntegrityNotLicensedException : NotLicensedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistributorIntegrityNotLicensedException"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="feature">The required feature.</param>
        public DistributorIntegrityNotLicensedException(
            Uri baseUri, string feature)
            : base(
                string.Format(CultureInfo.InvariantCulture, "Could not obtain a valid license to execute Protected Code. Distributor Service indicated an integrity violation at: {0} after local license search was completed. (Required Feature: {1}).", baseUri, feature))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributorIntegrityNotLicensedException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected DistributorIntegrityNotLicensedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
