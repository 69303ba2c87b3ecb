using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;
using Xamarin.Forms.Xaml.Internals;

namespace SolvoTra.Forms.Resources
{
    public partial class Styles : global::Xamarin.Forms.ResourceDictionary
    {
    }
}
