/*
 * Process-wide singleton registry that maps an interface's full type name to a service object.
 * Services are registered under an interface type, and Get casts the stored object back to that
 * type.
 */
using System.Collections.Generic;

namespace VelroVia.Util
{
    public class ServiceProvider
    {
        private static ServiceProvider _instance;
        private Dictionary<string, object> _services;

        private ServiceProvider()
        {
            _services = new Dictionary<string, object>();
        }

        public static ServiceProvider Instance
        {
            get {
                // The instance is created lazily on the first access.
                if (_instance == null)
                {
                    _instance = new ServiceProvider();
                }
                return _instance;
            }
        }

        public void RegisterService<TInterface>(object service)
        {
            string typeFullName = typeof(TInterface).FullName;
            // Registering the same object again under the same interface skips the Add.
            if (!_services.ContainsKey(typeFullName) || _services[typeFullName] != service)
            {
                _services.Add(typeof(TInterface).FullName, service);
            }

        }

        /// <summary>
        /// Asking for an interface that was never registered makes the dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public TInterface Get<TInterface>()
        {
            return (TInterface)_services[typeof(TInterface).FullName];
        }
    }
}
