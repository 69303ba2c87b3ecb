using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Features.AboutUs
{
    [XamlFilePath("Features/AboutUs/ContactUsPage.xaml")]
    public partial class ContactUsPage : Controls.Popups.BasePopupPage
    {
        public ContactUsPage(ContactUsPageViewModel viewModel)

        {
            InitializeComponent();
            BindingContext = viewModel;
        }
    }
}
