namespace Jalvavel.Agent.Distributor
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a distributor integrity exception.
    /// </summary>
    [Serializable]
    public class DistributorIntegrityException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistributorIntegrityException"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        public DistributorIntegrityException(Uri baseUri)
            : base(string.Format(CultureInfo.InvariantCulture, "Distributor Service indicated an integrity violation at: {0}", baseUri))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributorIntegrityException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected DistributorIntegrityException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
