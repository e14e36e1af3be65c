/*
 * Reads a CompetitionVm and then links each pre-live event back to the competition that holds it.
 */
namespace Sport.WebApi.Model
{
	using Sport.Common.Json;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using System;

	public class CompetitionVmConverter : JsonCreationConverter<CompetitionVm>
	{
		protected override CompetitionVm Create(Type objectType, JObject jObject) { return new CompetitionVm(); }

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			var competition = base.ReadJson(reader, objectType, existingValue, serializer) as CompetitionVm;
			// Returns early on a null result or a null event list, so a missing list stays null.
			if (competition == null || competition.PreLiveEvents == null) return competition;

			// After deserialising, the events do not point to their competition, so each one is
			// given this instance.
			foreach (var e in competition.PreLiveEvents)
			{
				e.Competition = competition;
			}

			return competition;
		}
	}
}
