/*
 * Lets a popup page hand back a typed result value.
 */
namespace SolvoTra.Forms.Navigation
{
    public interface IPopupReturnWithData<T>
    {
        T GetReturnData();
    }
}
