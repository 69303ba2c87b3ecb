#pragma warning disable 1591

namespace SolvoTra.Droid {
    
    
    public partial class Resource {

		public partial class Xml
		{
			public const int image_share_filepaths = 2131951616;

			public const int shortcuts = 2131951617;

			public const int xamarin_essentials_fileprovider_file_paths = 2131951618;

			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Xml()
			{
			}
		}

		public partial class Styleable 
		{
			private Styleable() 
			{
			}
		}
	}
}
#pragma warning restore 1591
