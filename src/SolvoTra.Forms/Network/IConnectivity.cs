namespace SolvoTra.Forms.Network
{
	public delegate void ConnectivityChangedEventHandler(object sender, ConnectivityChangedEventArgs e);
    // Summary:
    //     Defines the service contract for connectivity checks and connection notification.
    public interface IConnectivity
	{

        // Summary:
        //     Indicates whether or not the device has internet connectivity.
        bool CanConnect();

        event ConnectivityChangedEventHandler ConnectivityChanged;
	}
}
