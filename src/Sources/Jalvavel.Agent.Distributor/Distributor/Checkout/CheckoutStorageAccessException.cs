namespace Jalvavel.Agent.Distributor
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Checkout storage access exception.
    /// </summary>
    [Serializable]
    public class CheckoutStorageAccessException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckoutStorageAccessException"/> class.
        /// </summary>
        /// <param name="innerException">The exception.</param>
        public CheckoutStorageAccessException(Exception innerException)
            : base(
                "The Checkout facility encountered a problem accessing the configured Checkout Storage. See the InnerException for details.",
                innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckoutStorageAccessException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected CheckoutStorageAccessException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
