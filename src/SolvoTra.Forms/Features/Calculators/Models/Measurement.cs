/*
 * Holds one selectable hose value plus two display flags, without change notification.
 */
namespace SolvoTra.Forms.Features.Calculators.Models
{
    public class Measurement
    {
        public bool IsBuffer { get; set; }

        public bool IsHighlighted { get; set; }

        public decimal NumericValue { get; set; }
    }
}
