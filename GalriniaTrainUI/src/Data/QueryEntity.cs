namespace Galrinia.Train.Data
{
    /// <summary>
    /// What one order is for: the date, the seat class and the station names.
    /// </summary>
    public class QueryEntity
    {
        public string train_date { get; set; }
        public Seat SeatType { get; set; }
        public string from_station_telecode_name { get; set; }
        public string to_station_telecode_name { get; set; }
    }
}
