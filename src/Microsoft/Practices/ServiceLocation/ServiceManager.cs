/*
 * Holds one process-wide registry of IService objects, reached only through
 * ServiceManager.Services because the constructor is private. Services are appended in order and
 * initialized as they are added. Lookup by type caches the first matching registration per
 * requested type, and unloading runs over every service and then forgets both the list and the
 * cache. GetService can only find what AddService or AddServices registered before the call.
 */
using System.Collections;
namespace Microsoft.Practices.ServiceLocation
{
    public class ServiceManager
    {
        private static ServiceManager _defaultServiceManager = new ServiceManager();

        private ServiceManager()
        {
        }

        public static ServiceManager Services
        {
            get { return _defaultServiceManager; }
        }

        private ArrayList _serviceList = new ArrayList();
        /// <summary>
        /// Maps a requested Type to the service GetService matched for it, so the linear scan runs
        /// once per type until UnloadAllServices clears the map.
        /// </summary>
        private Hashtable _servicesHashtable = new Hashtable();
        public void UnloadAllServices()
        {
            foreach (IService service in _serviceList)
            {
                service.UnloadService();
            }
            _serviceList.Clear();
            _servicesHashtable.Clear();
        }

        public void AddService(IService service)
        {
            // The service is listed before InitializeService runs, so one that throws during
            // initialization stays registered.
            _serviceList.Add(service);
            service.InitializeService();
        }

        public void AddServices(IService[] services)
        {
            foreach (IService service in services)
            {
                AddService(service);
            }
        }

        private bool IsInstanceOfType(System.Type type, IService service)
        {
            System.Type serviceClass = service.GetType();
            System.Type[] ifaces = serviceClass.GetInterfaces();
            foreach (System.Type iface in ifaces)
            {
                if (iface == type)
                {
                    return true;
                }
            }
            // Walks the class chain upward from the concrete type. For example, a subclass of
            // BaseService asked for with typeof(BaseService) is compared as itself first and then
            // as BaseService, where it matches. The loop stops before comparing object itself.
            do
            {
                if (type == serviceClass)
                {
                    return true;
                }
                serviceClass = serviceClass.BaseType;

            } while (serviceClass != typeof(object));
            return false;
        }

        public IService GetService(System.Type serviceType)
        {
            IService result = _servicesHashtable[serviceType] as IService;
            if (result != null)
            {
                return result;
            }
            else
            {

                // On a cache miss the first matching service in registration order wins. A null
                // result is not cached, so an unmatched type is rescanned on every call.
                foreach (IService service in _serviceList)
                {
                    if (IsInstanceOfType(serviceType, service))
                    {
                        _servicesHashtable[serviceType] = service;
                        return service;
                    }
                }
                return null;
            }
        }
    }
}
