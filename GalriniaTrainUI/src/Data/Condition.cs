using System;
using System.Collections.Generic;

namespace Galrinia.Train.Data
{
    /// <summary>
    /// The dates, passengers, seat classes and trains chosen when booking starts.
    /// </summary>
    public class Condition
    {
        public List<DateTime> Dates { get; set; }
        public List<PassengerDTOs> Passengers { get; set; }
        public List<Seat> Seats { get; set; }
        public List<QueryLeftNewDTOData> Trains { get; set; }
    }
}
