namespace DialogPicker.Droid
{
    /// <summary>
    /// View ids of the seat buttons that MappingSeats lays out; SeatN is the Nth seat of a row.
    /// The values sit apart from the small ids the seat picker gives its rows and frames.
    /// </summary>
    public enum ViewIds
    {
        Seat1 = 7001,
        Seat2,
        Seat3,
        Seat4,
        Seat5,
        Seat6,
        Seat7,
        Seat8,
        Seat9,
        Seat10,
        Seat11,
        Seat12,
        Seat13,
        Seat14,
        Seat15,
        SeatDriverSeat,
        SeatEmptySeat,
        SeatEmptySeat2,
        SeatEmptySeat3,
        SeatEmptySeat4,
    }
}
