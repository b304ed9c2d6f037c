namespace Galrinia.Train.Data
{
    /// <summary>
    /// One train of a seat query, with the text that the service takes back to find it.
    /// </summary>
    public class QueryLeftNewDTOData
    {
        public QueryLeftNewDTO queryLeftNewDTO { get; set; }
        public string secretStr { get; set; }
    }
}
