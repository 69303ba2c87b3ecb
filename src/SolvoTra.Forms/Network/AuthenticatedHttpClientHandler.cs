using System;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace SolvoTra.Forms.Network
{
    public class AuthenticatedHttpClientHandler : System.Net.Http.HttpClientHandler
    {
        private readonly Func<Task<string>> getToken;
        public AuthenticatedHttpClientHandler(Func<Task<string>> getToken)
        {
            this.getToken = getToken;
        }

        /// <summary>
        /// getToken runs on every request, so a changed token is used without rebuilding the
        /// client.
        /// </summary>
        protected async override Task<System.Net.Http.HttpResponseMessage> SendAsync(System.Net.Http.HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // See if we have a token and add it to the request.
            var authHeaderValue = await getToken().ConfigureAwait(false);

            // A null or empty token sends the request without the header; otherwise the value is
            // used verbatim, so it must carry any scheme it needs.
            if (!string.IsNullOrEmpty(authHeaderValue))
            {
                request.Headers.Add("Authorization", authHeaderValue);
            }

            // Continue with HttpClientHandler's SendAsync to invoke the next handler in the request pipeline.
            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }
    }
}
