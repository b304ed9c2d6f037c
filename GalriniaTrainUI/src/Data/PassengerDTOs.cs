/*
 * A passenger as the service sends it. AutoSubmitOrderRequest writes its name, id type code, id
 * number and mobile number into the order strings.
 */
namespace Galrinia.Train.Data
{
    /// <summary>
    /// A saved passenger of the signed-in user.
    /// </summary>
    public class PassengerDTOs
    {
        public string code { get; set; }
        public string passenger_name { get; set; }
        public string passenger_id_type_code { get; set; }
        public string passenger_id_type_name { get; set; }
        public string passenger_id_no { get; set; }
        public string mobile_no { get; set; }
        public string email { get; set; }
    }
}
