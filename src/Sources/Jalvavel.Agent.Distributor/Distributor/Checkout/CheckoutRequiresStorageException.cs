namespace Jalvavel.Agent.Distributor
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Checkout requires storage exception.
    /// </summary>
    [Serializable]
    public class CheckoutRequiresStorageException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckoutRequiresStorageException"/> class.
        /// </summary>
        public CheckoutRequiresStorageException()
            : base(
                "The Checkout facility is unavailable as no suitable Storage has been configured. Please ensure your IAgentContext.Configure expression includes an appropriate store definition.")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckoutRequiresStorageException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected CheckoutRequiresStorageException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
