/*
 * A contestant's type, names at three lengths, optional gender and trad id.
 */
namespace Sport.WebApi.Model
{
    public class ContestantVm
    {
        public ContestantType Type { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public string VeryShortName { get; set; }

        public ContestantGender? Gender { get; set; }

        public int TradId { get; set; }
    }
}
