/*
 * Creates the popup page and builds its XAML-declared layout when it is constructed.
 */
using Rg.Plugins.Popup.Pages;
using SolvoTra.Forms.Controls.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Features.AboutUs
{
    public partial class AboutUsPage : BasePopupPage
    {
        public AboutUsPage()
        {
            // Named XAML elements stay null until this runs.
            InitializeComponent();
        }
    }
}
