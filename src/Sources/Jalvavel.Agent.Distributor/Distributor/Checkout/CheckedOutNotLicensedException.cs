namespace Jalvavel.Agent.Distributor
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using Jalvavel.Agent.Execution;

    /// <summary>
    /// Checked out not license exception.
    /// </summary>
    [Serializable]
    public class CheckedOutNotLicensedException : NotLicensedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckedOutNotLicensedException"/> class.
        /// </summary>
        /// <param name="feature">The required feature.</param>
        public CheckedOutNotLicensedException(string feature)
            : base(string.Format(CultureInfo.InvariantCulture, "Could not obtain a valid license to execute Protected Code. Neither local licenses nor the currently Checked Out Feature set includes the requested Feature. (Required Feature: {0}).", feature))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckedOutNotLicensedException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected CheckedOutNotLicensedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
