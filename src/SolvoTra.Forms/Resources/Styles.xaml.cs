/*
 * Resource dictionary of styles whose merged dictionaries go through Theme.SetTheme before its
 * compiled XAML loads.
 */
using SolvoTra.Forms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Styles : ResourceDictionary
    {
        public Styles()
        {
            // Runs before InitializeComponent, so whatever Theme adds to MergedDictionaries is
            // already present while the XAML loads.
            Theme.SetTheme(this.MergedDictionaries);

            InitializeComponent();
        }
    }
}
