namespace Jalvavel.Agent.Internal
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Hides the <see cref="object"/> members from the fluent interfaces' IntelliSense.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IHideObjectMembers
    {
        /// <summary>
        /// Gets the type of the current instance.
        /// </summary>
        /// <returns>The type.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        Type GetType();

        /// <summary>
        /// Serves as the hash function.
        /// </summary>
        /// <returns>The hash code.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        int GetHashCode();

        /// <summary>
        /// Returns a string that represents the current instance.
        /// </summary>
        /// <returns>The string.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        string ToString();

        /// <summary>
        /// Determines whether the specified object is equal to the current instance.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>A value indicating whether the objects are equal.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        bool Equals(object obj);
    }
}
