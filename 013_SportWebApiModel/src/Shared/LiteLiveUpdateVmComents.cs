namespace Sport.WebApi.Model.Shared
{
	/// <summary>
	/// OLD WEB SITE ONLY
	/// </summary>
	public class LiteLiveUpdateVmComents : LiteLiveUpdateVm
	{
		/// <summary>
		/// Gets or sets the live comments.
		/// </summary>
		/// <value>
		/// The live comments.
		/// </value>
		public object[] LiveComments { get; set; }
	}
}
