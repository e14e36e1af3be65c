namespace Sport.WebApi.Model
{
	/// <summary>
	/// None (0) is the default. Multi, Simple and System use 1 to 3.
	/// </summary>
	public enum BetTypeEnum
	{
		None = 0,
		Multi = 1,		// combined || Combois Bonus || Cote importantes
		Simple = 2,		// single
		System = 3		// system || Sports series
	}
}
