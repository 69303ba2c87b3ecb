/*
 * Shows the extinguisher calculator view: the constructor stores the view model it is given, loads
 * the XAML, binds the view to that view model, then initializes it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Features.Calculators
{
    public partial class ExtinguisherCalculatorPage : BaseContentPage
    {

        private ExtinguisherCalculatorPageViewModel viewModel;

        public ExtinguisherCalculatorPage(ExtinguisherCalculatorPageViewModel viewModel)
        {

            this.viewModel = viewModel;

            InitializeComponent();

            BindingContext = viewModel;

            viewModel.Initialize();

        }

    }
}
