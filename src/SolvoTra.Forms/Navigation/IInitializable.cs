/*
 * Initializes from a parameter and returns T; navigation constraints use the implementer itself as
 * T.
 */
namespace SolvoTra.Forms.Navigation
{
    public interface IInitializable<T, P>
    {
        T Initialize(P parameter);
    }
}
