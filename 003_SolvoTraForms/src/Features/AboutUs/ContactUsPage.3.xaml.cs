using Xamarin.Forms.Xaml;
using SolvoTra.Forms.Controls.Popups;

namespace SolvoTra.Forms.Features.AboutUs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactUsPage : BasePopupPage
    {
    }
}
