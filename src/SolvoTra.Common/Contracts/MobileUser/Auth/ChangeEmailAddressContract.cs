/*
 * Holds the old and new email plus the current password for changing address.
 */
namespace SolvoTra.Common.Contracts.MobileUser.Auth {
    public class ChangeEmailAddressContract {
        public string OldEmail { get; set; }

        public string NewEmail { get; set; }

        public string CurrentPassword { get; set; }
    }
}
