using System.Collections.Generic;

namespace Galrinia.Train.Data
{
    /// <summary>
    /// The shape of every JSON answer of the service.
    /// </summary>
    public class ServerResponseResult<T>
    {
        public bool status { get; set; }
        public T data { get; set; }
        public List<object> messages { get; set; }
    }
}
