/*
 * All calls go through the one client built on the given cookie store, and GetSecretValue hands
 * that client out so the login joins the same session. An order takes three calls.
 * AutoSubmitOrderRequest comes first, and its result text carries Q and the long and short tokens.
 * GetQueueCountAsync then sends the short token, and its answer carries the ticket text.
 * ConfirmSingleForQueueAsys then sends all of these with the code read off GetOrderRandCodeImage.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Galrinia.Train.Common.Convertor;
using Galrinia.Train.Common.Http;
using Galrinia.Train.Data;

namespace Galrinia.Train.Service
{
    /// <summary>
    /// The service's calls that a session makes through one cookie store: stations, the login
    /// page's key pair, the user's name and the steps of an order.
    /// </summary>
    public class TicketService
    {
        /// <summary>
        /// Shared by every call of this instance, so cookies set by one answer go out with the next
        /// request.
        /// </summary>
        private readonly HttpClient client;

        public TicketService(CookieContainer cookies)
        {
            client = new HttpClient(cookies);
        }

        /// <summary>
        /// Reads the station list script: one "@short|name|code|pinyin|initials|index" item a
        /// station.
        /// </summary>
        public List<Station> GetStationInfo()
        {
            string script = client.Get(Context.ServerUrl + "resources/js/framework/station_name.js");
            // Keeps what follows the first single quote and trims trailing semicolons, quotes,
            // spaces and line breaks, so "x='@a|N|C|p';" gives "@a|N|C|p". With no quote at all,
            // the whole script is kept.
            string names = script.Substring(script.IndexOf('\'') + 1).TrimEnd(';', '\'', ' ', '\r', '\n');
            // Empty pieces are dropped, so the leading @ yields no item. Fields 1 and 2 of each
            // piece become the name and the code.
            return names.Split(new[] { '@' }, System.StringSplitOptions.RemoveEmptyEntries).Select(s => s.Split('|'))
                .Select(s => new Station { Name = s[1], Code = s[2] }).ToList();
        }

        /// <summary>
        /// Returns the login page's hidden key pair as "KEY:VALUE", and hands the caller this
        /// service's client, so that the login goes out in the same session.
        /// </summary>
        public string GetSecretValue(string referer, ref HttpClient httpClient)
        {
            // Assigned before the page is fetched, so the caller holds this client even if the
            // fetch throws.
            httpClient = client;
            // Group 1 is the hidden field's name and group 2 is its value. Without a match both
            // groups are empty and the result is ":".
            Match match = Regex.Match(client.Get(referer), "id=\"dynamicKey\" name=\"([^\"]*)\" value=\"([^\"]*)\"");
            return match.Groups[1].Value + ":" + match.Groups[2].Value;
        }

        public string GetUserName()
        {
            return Post<Dictionary<string, string>>("login/userName", new Dictionary<string, string>()).data["name"];
        }

        public ServerResponseResult<AutoSubmitOrderRequestData> AutoSubmitOrderRequest(QueryLeftNewDTOData train, QueryEntity qe, List<PassengerDTOs> passengers)
        {
            // Each passenger adds one item ending in "_". The ticket string holds the seat type
            // value, 0, 1, name, id type, id number, mobile and N. The old passenger string holds
            // name, id type, id number and 1.
            StringBuilder passengerTicketStr = new StringBuilder();
            StringBuilder oldPassengerStr = new StringBuilder();
            foreach (PassengerDTOs passenger in passengers)
            {
                passengerTicketStr.AppendFormat("{0},0,1,{1},{2},{3},{4},N_", qe.SeatType.Value, passenger.passenger_name, passenger.passenger_id_type_code, passenger.passenger_id_no, passenger.mobile_no);
                oldPassengerStr.AppendFormat("{0},{1},{2},1_", passenger.passenger_name, passenger.passenger_id_type_code, passenger.passenger_id_no);
            }
            return Post<AutoSubmitOrderRequestData>("confirmPassenger/autoSubmitOrderRequest", new Dictionary<string, string>
            {
                { "secretStr", train.secretStr }, { "train_date", qe.train_date }, { "tour_flag", "dc" }, { "purpose_codes", "ADULT" },
                { "query_from_station_name", qe.from_station_telecode_name }, { "query_to_station_name", qe.to_station_telecode_name },
                { "passengerTicketStr", passengerTicketStr.ToString() }, { "oldPassengerStr", oldPassengerStr.ToString() }
            });
        }

        public ServerResponseResult<GetQueueCountAsyncData> GetQueueCountAsync(QueryLeftNewDTOData train, QueryEntity qe, List<PassengerDTOs> passengers, Token token)
        {
            QueryLeftNewDTO dto = train.queryLeftNewDTO;
            return Post<GetQueueCountAsyncData>("confirmPassenger/getQueueCountAsync", new Dictionary<string, string>
            {
                { "train_date", qe.train_date }, { "train_no", dto.train_no }, { "stationTrainCode", dto.station_train_code }, { "seatType", qe.SeatType.Value },
                { "fromStationTelecode", dto.from_station_telecode }, { "toStationTelecode", dto.to_station_telecode }, { "purpose_codes", "ADULT" },
                { "REPEAT_SUBMIT_TOKEN", token.ShortToken }
            });
        }

        /// <summary>
        /// The code image that an order is confirmed with.
        /// </summary>
        public Image GetOrderRandCodeImage()
        {
            return Image.FromStream(new MemoryStream(client.GetBytes(Context.ServerUrl + "passcodeNew/getPassCodeNew?module=passenger&rand=randp")));
        }

        public ServerResponseResult<ConfirmSingleForQueueAsysData> ConfirmSingleForQueueAsys(string passengerTicketStr, string oldPassengerStr, Token token, string randCode)
        {
            // key_check_isChange, leftTicketStr, train_location and REPEAT_SUBMIT_TOKEN take
            // LongToken, ticket, Q and ShortToken in that order.
            return Post<ConfirmSingleForQueueAsysData>("confirmPassenger/confirmSingleForQueueAsys", new Dictionary<string, string>
            {
                { "passengerTicketStr", passengerTicketStr }, { "oldPassengerStr", oldPassengerStr }, { "randCode", randCode }, { "purpose_codes", "ADULT" },
                { "key_check_isChange", token.LongToken }, { "leftTicketStr", token.ticket }, { "train_location", token.Q }, { "REPEAT_SUBMIT_TOKEN", token.ShortToken }
            });
        }

        /// <summary>
        /// Prefixes the path with Context.ServerUrl, posts the form and unwraps the JSON into a
        /// ServerResponseResult of T.
        /// </summary>
        private ServerResponseResult<T> Post<T>(string path, Dictionary<string, string> values)
        {
            return JsonHelper.FromJson<ServerResponseResult<T>>(client.Post(Context.ServerUrl + path, values));
        }
    }
}
