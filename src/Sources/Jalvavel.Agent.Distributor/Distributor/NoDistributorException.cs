namespace Jalvavel.Agent.Distributor
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a no distributor exception.
    /// </summary>
    [Serializable]
    public class NoDistributorException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoDistributorException"/> class.
        /// </summary>
        public NoDistributorException()
            : base(
                "Your Distributor Discovery configuration did not yield a Distributor. Please ensure your AgentContext.Configure expression includes an appropriate .WithDistributor( ... .WithDiscovery( ... ) ... ) sequence that will yield a non-null Distributor Uri.")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoDistributorException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected NoDistributorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
