namespace SolvoTra.Droid.PlatformServices.Contract
{
    /// <summary>
    /// What the sensor reports about a touch while an authentication runs; the values are
    /// Android's acquired codes.
    /// </summary>
    public enum BiometricAuthenticationHelp
    {
        Good = 0,
        Partial = 1,
        Insufficient = 2,
        Dirty = 3,
        MovedTooSlow = 4,
        MovedTooFast = 5
    }
}
