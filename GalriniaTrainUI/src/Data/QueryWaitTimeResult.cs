namespace Galrinia.Train.Data
{
    public class QueryWaitTimeResult
    {
        /// <summary>
        /// Seconds left; -1 once the order is done.
        /// </summary>
        public int waitTime { get; set; }
        public int count { get; set; }
        public string orderId { get; set; }
    }
}
