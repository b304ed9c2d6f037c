/*
 * Holds the data part of the service's answer to an automatic order request.
 */
namespace Galrinia.Train.Data
{
    public class AutoSubmitOrderRequestData
    {
        public bool submitStatus { get; set; }
        /// <summary>
        /// Q#LongToken#ShortToken
        /// </summary>
        public string result { get; set; }
    }
}
