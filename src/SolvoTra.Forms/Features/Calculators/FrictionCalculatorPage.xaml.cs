/*
 * Binds the page to its view model, initializes it once when built, and scrolls the hose
 * collection to whichever measurement the view model selects or reports.
 */
using SolvoTra.Forms.Features.Calculators.Models;

namespace SolvoTra.Forms.Features.Calculators
{
	public partial class FrictionCalculatorPage : BaseContentPage
	{
		private readonly FrictionCalculatorPageViewModel viewModel;

		public FrictionCalculatorPage(FrictionCalculatorPageViewModel viewModel)
		{
			this.viewModel = viewModel;
			InitializeComponent();

			BindingContext = viewModel;
			viewModel.Initialize();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// Scrolls to the current selection each time the page appears.
			collectionHose.ScrollTo(viewModel.SelectedHoseMeasurement);
			viewModel.UpdateScrollView += HandleUpdateScrollView;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// Paired with the subscription in OnAppearing; without it, each reappearance would add
			// another handler and scroll repeatedly.
			viewModel.UpdateScrollView -= HandleUpdateScrollView;
		}

		private void HandleUpdateScrollView(object sender, Measurement measurement)
		{
			collectionHose.ScrollTo(measurement);
		}
	}
}
