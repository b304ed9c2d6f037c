namespace Galrinia.Train.Data
{
    /// <summary>
    /// The tokens of a submitted order, and the ticket text from its queue count.
    /// </summary>
    public class Token
    {
        public string Q { get; set; }
        public string LongToken { get; set; }
        public string ShortToken { get; set; }
        public string ticket { get; set; }
    }
}
