using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsTableView : TableView{ }
    
}
