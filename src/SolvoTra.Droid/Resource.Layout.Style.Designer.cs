namespace SolvoTra.Droid {
	
	
	/// <summary>
	///  Auto-generated type that serves as a compatibility stub for the generated Resource class.
	///  Generation of this type can be suppressed by placing the following property in a Condition'd
	///  PropertyGroup in the project file:
	///     &lt;GenerateResourceDesignerClass&gt;false&lt;/GenerateResourceDesignerClass&gt;
	/// </summary>
	public partial class Resource {
		
		public partial class Layout
		{
			
			public const int Tabbar = 2131492864;
			
			public const int Toolbar = 2131492865;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class Style
		{
			
			public const int MainTheme = 2131886080;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
