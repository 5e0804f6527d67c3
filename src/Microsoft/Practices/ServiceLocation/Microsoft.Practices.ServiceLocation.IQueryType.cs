using System;

namespace Microsoft.Practices.ServiceLocation
{
    /// <summary>
    /// Represents an object that can be queried for specified instances.
    /// </summary>
    public interface IQueryType
    {
        /// <summary>
        /// Queries the in stance.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>An instance of the specified type or, if not found, a null value.</returns>
        object QueryInterface(Type type);
    }
}
