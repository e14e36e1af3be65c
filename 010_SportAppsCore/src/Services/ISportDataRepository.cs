namespace Sport.Apps.Core.Services
{
	/// <summary>
	///   Class that abstracts the repository access layer.
	/// </summary>
	public interface ISportDataRepository
	{
		/// <summary>
		///   Retrieve the live count from the storage data
		/// </summary>
		/// <returns>live Count</returns>
		int RetrieveLivesCount();

		/// <summary>
		///   Store the number of live count in the storage repository
		/// </summary>
		/// <param name="livesCount">The number of live action</param>
		void StoreLivesCount(int livesCount);
	}
}
