/*
 * Code-behind of the foam calculator page: builds the XAML, binds the injected view model, then
 * calls its Initialize.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolvoTra.Forms.Features.Calculators
{
	public partial class FoamCalculatorPage : BaseContentPage
	{
		private readonly FoamCalculatorPageViewModel viewModel;
		public FoamCalculatorPage(FoamCalculatorPageViewModel viewModel)
		{
			this.viewModel = viewModel;
			this.InitializeComponent();
			this.BindingContext = viewModel;
			viewModel.Initialize();
		}

    }
}
