namespace Galrinia.Train.Data
{
    /// <summary>
    /// A seat class from the Seats resource: Code names its QueryLeftNewDTO field, Text is its name
    /// and Value its seat type code in an order.
    /// </summary>
    public class Seat
    {
        public string Code { get; set; }
        public string Text { get; set; }
        public string Value { get; set; }
    }
}
