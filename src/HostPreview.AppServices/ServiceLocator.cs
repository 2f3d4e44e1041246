using System;
using System.Collections.Generic;

namespace HostPreview.AppServices
{
    /// <summary>
    /// Holds the application's services, one for each type they are registered by
    /// </summary>
    public static class ServiceLocator
    {
        #region Fields

        private static readonly Dictionary<Type, object> s_services = new Dictionary<Type, object>();

        #endregion

        /// <summary>
        /// Registers a service by the type it is asked for
        /// </summary>
        public static void Register<T>(T service)
        {
            s_services[typeof(T)] = service;
        }

        /// <summary>
        /// Gets the service registered by this type
        /// </summary>
        public static T Get<T>()
        {
            return (T)s_services[typeof(T)];
        }
    }
}
