/*
 * Declares a class with no members.
 */
namespace SolvoTra.Common.Contracts.MobileUser.Users {

    public class DeviceContract {
    }
}
