/*
 * Refit interface for two POST endpoints, newsletter signup and contact-us, each posting its
 * contract and returning ApiResult<bool>.
 */
using Refit;
using System.Threading.Tasks;
using SolvoTra.Common;
using SolvoTra.Common.Contracts.MobileUser.Email;

namespace SolvoTra.Forms.Network
{
    public interface IApiClient
    {
        [Post("/api/email/newsletter")]
        Task<ApiResult<bool>> NewsletterSignup(NewsletterContract contract);

        [Post("/api/email/contact-us")]
        Task<ApiResult<bool>> ContactUs(ContactUsContract contract);
    }
}
