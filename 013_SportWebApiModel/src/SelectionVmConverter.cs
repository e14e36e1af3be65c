/*
 * Creates a SelectionVm for every ISelectionVm read from JSON, and also offers this through the
 * ISelectionVmConverter interface.
 */
namespace Sport.WebApi.Model
{
	using Newtonsoft.Json.Linq;
	using Sport.Common.Json;
	using System;

	public class SelectionVmConverter : JsonCreationConverter<ISelectionVm>, ISelectionVmConverter
	{
		protected override ISelectionVm Create(Type objectType, JObject jObject) { return new SelectionVm(); }

		/// <summary>
		/// The explicit interface member forwards to the protected override, so callers outside the
		/// class get the same SelectionVm.
		/// </summary>
		ISelectionVm ISelectionVmConverter.Create(Type objectType, JObject jObject)
		{
			return this.Create(objectType, jObject);
		}
	}
}
