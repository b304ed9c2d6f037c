/*
 * Answer data of a queued order confirmation, with its error text.
 */
namespace Galrinia.Train.Data
{
    public class ConfirmSingleForQueueAsysData
    {
        public bool submitStatus { get; set; }
        public string errMsg { get; set; }
    }
}
