/*
 * Hooks a view model runs when navigation reaches or leaves its page.
 */
using System.Threading.Tasks;

namespace SolvoTra.Forms.Navigation
{
    public interface IViewModel
    {
        Task OnNavigating();
        Task OnNavigatingAway();
    }
}
