namespace LORVETRO.Constant
{
    /// <summary>
    /// The fields of a scrip detail string; each entry of it is "field number=value".
    /// </summary>
    public enum QueryField
    {
        SCRIPDESC = 1,
        MKTSEGMENTID = 2,
        SERIES = 3,
        EXPDATE = 4,
        STRIKEPRICE = 5,
        PUTORCALL = 6,
        INSTRUMENT_NAME = 7
    }
}
