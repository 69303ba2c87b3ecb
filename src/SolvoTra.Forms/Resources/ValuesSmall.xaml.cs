/*
 * Code-behind for a Xamarin.Forms resource dictionary, filling its entries from the paired XAML on
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Resources
{
    public partial class ValuesSmall : ResourceDictionary
    {
        public ValuesSmall()
        {
            InitializeComponent();
        }
    }
}
