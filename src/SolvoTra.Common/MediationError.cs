/*
 * Settable implementation of IMediationError, the element type of result error lists.
 */
namespace SolvoTra.Common {

    public class MediationError : IMediationError {

        public string PropertyName { get; set; }

        public string ErrorMessage { get; set; }

        public MediationError() {
        }
    }
}
