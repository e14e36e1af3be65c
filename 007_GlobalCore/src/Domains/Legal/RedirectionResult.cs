/*
 * Carries the answer of the legal redirection endpoint.
 */
namespace Global.Core.Domains.Legal
{
	public class RedirectionResult
	{
		/// <summary>
		/// IsForbidden starts true, so a missing value means forbidden.
		/// </summary>
		public RedirectionResult()
		{
			IsForbidden = true;
		}

		public bool HasRedirection { get; set; }
		public bool IsForbidden { get; set; }
		public string TargetUrl { get; set; }
	}
}
