namespace Galrinia.Train.Data
{
    /// <summary>
    /// A station from the service's station list.
    /// </summary>
    public class Station
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }
}
