/*
 * Holds the registration email, the password with its confirmation, and the device details for a
 * new mobile account.
 */
using SolvoTra.Common.Contracts.MobileUser.Users;

namespace SolvoTra.Common.Contracts.MobileUser.Users {

    public class CreateMobileUserAccountContract {

        public string Email { get; set; }

        /// <summary>
        /// Always mirrors Email and has no setter.
        /// </summary>
        public string UserName => Email;
        public string Password { get; set; }

        public string ConfirmPassword { get; set; }

        public DeviceContract Device { get; set; }
    }
}
