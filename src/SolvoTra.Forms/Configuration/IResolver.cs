/*
 * Resolves a service instance by its reference type, without any arguments.
 */
namespace SolvoTra.Forms.Configuration
{
    public interface IResolver
    {
        T Resolve<T>() where T : class;
    }
}
