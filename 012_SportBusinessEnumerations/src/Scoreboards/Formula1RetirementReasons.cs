namespace Sport.Business.Enumerations.Scoreboards
{
    /// <summary>
    /// Formula1 Retirement Reasons Translation Keys
    /// </summary>
    public enum Formula1RetirementReasons
    {
        /// <summary>
        /// None is the zero default. The other values are translation keys, not ordinals, so their
        /// order carries no meaning.
        /// </summary>
        None = 0,
        /// <summary>
        /// Keys run from 167977 to 167997. Each member must keep its exact number because the
        /// number is looked up as text to display.
        /// </summary>
        Pitstop = 167977, /* Pit Stop */
        Retired = 167978, /* Retired */
        Finished = 167979, /* Finished */
        Disqualified = 167980, /* Disqualified */
        DidNotStart = 167981, /* Did not start */
        Technical = 167982, /* Technical */
        Accident = 167983, /* Accident */
        Gearbox = 167984, /* Gearbox */
        Wheel = 167985, /* Wheel */
        Brakes = 167986, /* Brakes */
        Engine = 167987, /* Engine */
        Driveshaft = 167988, /* Driveshaft */
        Hydraulics = 167989, /* Hydraulics */
        Electrical = 167990, /* Electrical */
        WaterPressure = 167991, /* Water pressure */
        Out = 167992, /* Out */
        Penalty = 167997, /* Penalty */
        Transmission = 167993, /* Transmission */
        AccidentDamage = 167994, /* Accident damage */
        RadiatorDamage = 167995, /* Radiator damage */
        Mechanical = 167996, /* Mechanical */
    }
}
