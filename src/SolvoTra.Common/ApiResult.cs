/*
 * Carries a list of errors and reports whether any exist, so callers can check for failure without
 * testing the list for null.
 */
using System.Collections.Generic;
using System.Linq;

namespace SolvoTra.Common {

    public class ApiResult {

        public IList<MediationError> Errors { get; set; }

        public bool HasErrors {

            get {

                var errors = Errors;

                // A null list counts as having no errors.
                if (errors == null) {
                    return false;
                }

                return errors.Any();
            }
        }

        public ApiResult() {
        }
    }
}
