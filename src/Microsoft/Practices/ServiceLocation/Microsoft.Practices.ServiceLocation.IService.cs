using System;

namespace Microsoft.Practices.ServiceLocation
{
    /// <summary>
    /// Represents a service with a well-definde lifetime (<see cref="InitializeService"/> -> Work -> <see cref="UnloadService"/>)
    /// </summary>
    public interface IService
    {
        /// <summary>
        /// Initializes the service. This method should be called immediately after creating the service.
        /// </summary>
        void InitializeService();

        /// <summary>
        /// Unloads the service. This method should be called when shutting down the service, and
        /// before disposing the service.
        /// </summary>
        void UnloadService();

        /// <summary>
        /// Occurs when the service is initialized.
        /// </summary>
        event EventHandler Initialize;

        /// <summary>
        /// Occurs when the service is unloaded.
        /// </summary>
        event EventHandler Unload;
    }
}
