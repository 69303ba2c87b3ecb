/*
 * Adds a typed payload to the error-carrying result and satisfies IApiResult<T>.
 */
namespace SolvoTra.Common {

    public class ApiResult<T> : ApiResult, IApiResult<T> {

        public T Data { get; set; }

        public ApiResult() {
        }
    }
}
