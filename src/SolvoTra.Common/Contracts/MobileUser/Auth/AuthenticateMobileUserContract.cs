/*
 * Holds the sign-in credentials, a remember-me flag and the device details sent when a mobile user
 * authenticates.
 */
using SolvoTra.Common.Contracts.MobileUser.Users;

namespace SolvoTra.Common.Contracts.MobileUser.Auth {
    public class AuthenticateMobileUserContract {

        public string Email { get; set; }

        public string Password { get; set; }

        public bool RememberMe { get; set; }

        public DeviceContract Device { get; set; }
    }
}
