namespace ZalmeTec.AirplaneSeatingChart.Models
{
    /// <summary>
    /// Specifies the different seating types.
    /// </summary>
    public enum SeatType
    {
        /// <summary>
        /// Ratings run from best to worst after the standard value.
        /// </summary>
        StandardSeat,
        GoodSeat,
        SomeDrawbacks,
        PoorSeat
    }
}
