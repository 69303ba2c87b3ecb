/*
 * Code-behind of a popup page that builds its XAML content and binds it to the injected view
 * model.
 */
using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Features.AboutUs
{
    public partial class ContactUsPage : Controls.Popups.BasePopupPage
    {
        public ContactUsPage(ContactUsPageViewModel viewModel)

        {
            InitializeComponent();
            BindingContext = viewModel;
        }
    }
}
