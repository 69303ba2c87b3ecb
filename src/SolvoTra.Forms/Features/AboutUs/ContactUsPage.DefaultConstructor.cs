/*
 * Gives the popup page a parameterless constructor that loads its XAML-defined layout.
 */
using SolvoTra.Forms.Controls.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Features.AboutUs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactUsPage : BasePopupPage
    {
        public ContactUsPage()
        {
            // Creates the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
