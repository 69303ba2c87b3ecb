/*
 * Adapts Xamarin.Essentials connectivity to IConnectivity. CanConnect reports whether network
 * access is Internet. The constructor subscribes to the platform's static change event, and each
 * platform event is relayed to ConnectivityChanged subscribers through the implicit conversion of
 * its arguments.
 */
using System;
using Xamarin.Essentials;

namespace SolvoTra.Forms.Network
{
    public class ConnectivityChangedEventArgs : EventArgs
    {
        #region Public
        public bool IsConnected { get; set; }
        #endregion

        #region Operators
        /// <summary>
        /// Only Internet counts as connected; ConstrainedInternet, Local, None and Unknown all give
        /// false.
        /// </summary>
        public static implicit operator ConnectivityChangedEventArgs(Xamarin.Essentials.ConnectivityChangedEventArgs args) => new ConnectivityChangedEventArgs
        {
            IsConnected = args.NetworkAccess == NetworkAccess.Internet
        };
        #endregion
    }

    public class Connectivity : IConnectivity
    {
        #region Constructors
        public Connectivity()
            : base()
        {
            Xamarin.Essentials.Connectivity.ConnectivityChanged += new EventHandler<Xamarin.Essentials.ConnectivityChangedEventArgs>(Current_ConnectivityChanged);
        }

        public bool CanConnect()
        {
            return Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet;
        }
        #endregion

        #region Events
        public event ConnectivityChangedEventHandler ConnectivityChanged;
        private void Current_ConnectivityChanged(object sender, Xamarin.Essentials.ConnectivityChangedEventArgs e)
        {
            // Passing e here applies the implicit conversion to the app's own event args.
            ConnectivityChanged?.Invoke(sender, e);
        }

        ~Connectivity()
        {
            Xamarin.Essentials.Connectivity.ConnectivityChanged -= new EventHandler<Xamarin.Essentials.ConnectivityChangedEventArgs>(Current_ConnectivityChanged);
        }
        #endregion
    }
}
