/*
 * Contract for a typed result: its payload, its error list and an error flag.
 */
using System.Collections.Generic;

namespace SolvoTra.Common {
    public interface IApiResult<T> {

        T Data { get; set; }

        bool HasErrors { get; }

        IList<MediationError> Errors { get; set; }
    }
}
