namespace Global.Core.Domains.Legal
{
	/// <summary>
	/// Outcome of a legal authentication. Both result codes are kept as raw integers.
	/// </summary>
	public class LegalAuthenticationResult
	{
		public bool IsAllowed { get; set; }
		public int AuthenticationResult { get; set; }
		public int AuthenticationResultDetail { get; set; }
		public bool? ShouldCongratulateUser { get; set; }
	}
}
