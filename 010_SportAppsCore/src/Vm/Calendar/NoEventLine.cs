/*
 * Placeholder flat line of kind NoEventAvailable that carries the translated text shown when a
 * list has no events.
 */
using Sport.Apps.Core.Enumerations;
using Sport.Business.Enumerations.Translations;
using Sport.Apps.Core.Helpers;

namespace Sport.Apps.Core.Vm.Calendar
{
	public class NoEventLine : AppFlatLine
	{
        public NoEventLine() : base(FlatLineIdSport.NoEventAvailable)
        {

        }

		public string NoContentTranslation { get; set; }
     }
}
