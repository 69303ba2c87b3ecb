/*
 * Describes one error by the property it concerns and its message.
 */
namespace SolvoTra.Common {

    public interface IMediationError {

        string PropertyName { get; set; }

        string ErrorMessage { get; set; }
    }
}
