/*
 * Answer data of a queue count query, with every field read as a string.
 */
namespace Galrinia.Train.Data
{
    public class GetQueueCountAsyncData
    {
        public string count { get; set; }
        public string countT { get; set; }
        public string op_2 { get; set; }
        public string ticket { get; set; }
    }
}
