/*
 * Base implementation of IService whose InitializeService and UnloadService each raise a matching
 * event with empty event arguments. They raise it through overridable On methods, so subclasses
 * can hook either the virtual calls or the events.
 */
using System;
namespace Microsoft.Practices.ServiceLocation
{
    public class BaseService : IService
    {
        public virtual void InitializeService()
        {
            OnInitialize(System.EventArgs.Empty);
        }

        public virtual void UnloadService()
        {
            OnUnload(System.EventArgs.Empty);
        }

        public event EventHandler Initialize;

        public event EventHandler Unload;

        protected virtual void OnInitialize(System.EventArgs e)
        {
            // When no handler is attached nothing is raised, so subscribers added after
            // initialization never see that call.
            if (Initialize != null)
            {
                Initialize(this, e);
            }
        }
        protected virtual void OnUnload(System.EventArgs e)
        {
            if (Unload != null)
            {
                Unload(this, e);
            }
        }

    }
}
