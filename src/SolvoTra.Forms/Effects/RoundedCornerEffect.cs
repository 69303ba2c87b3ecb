/*
 * A routing effect resolved by the name "SolvoTra.RoundedCorner", carrying a radius of 20 on
 * Android and 6 elsewhere.
 */
using Xamarin.Forms;

namespace SolvoTra.Forms.Effects
{
    public  class RoundedCornerEffect : RoutingEffect
    {
        public float Radius { get; set; }

        public RoundedCornerEffect() : base("SolvoTra.RoundedCorner")
        {
            Radius = Device.RuntimePlatform == "Android" ? 20 : 6;
        }
    }

}
