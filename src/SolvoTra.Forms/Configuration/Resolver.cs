/*
 * Forwards each Resolve call to a SimpleInjector container's GetInstance, so registrations and
 * lifetimes come from that container.
 */
using SimpleInjector;

namespace SolvoTra.Forms.Configuration
{
    public class Resolver : IResolver
    {
        private readonly Container container;

        public Resolver(Container container)
        {
            this.container = container;
        }

        public T Resolve<T>() where T : class
        {
            return container.GetInstance<T>();
        }
    }
}
