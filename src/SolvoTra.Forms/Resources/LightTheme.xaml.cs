/*
 * Code-behind for a compiled XAML resource dictionary; the constructor loads its XAML-defined
 * resources.
 */
using SolvoTra.Forms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LightTheme : ResourceDictionary
    {
        public LightTheme()
        {
            InitializeComponent();
        }
    }
}
