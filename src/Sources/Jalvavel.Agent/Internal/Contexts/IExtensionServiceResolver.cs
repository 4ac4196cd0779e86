namespace Jalvavel.Agent.Internal.Contexts
{
    /// <summary>
    /// Resolves the services of the core and of its extensions.
    /// </summary>
    public interface IExtensionServiceResolver
    {
        /// <summary>
        /// Resolves a service.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <param name="extensionName">"Core", or the name of the extension that implements the service.</param>
        /// <returns>The service.</returns>
        T Resolve<T>(string extensionName);
    }
}
