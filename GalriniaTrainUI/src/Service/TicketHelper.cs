using System;
using System.Collections.Generic;
using System.Linq;
using Galrinia.Train.Common.Convertor;
using Galrinia.Train.Common.Http;
using Galrinia.Train.Data;

namespace Galrinia.Train.Service
{
    /// <summary>
    /// Queries of the signed-in session (Context.Cookies): passengers, seats, the order queue and
    /// unpaid orders.
    /// </summary>
    public static class TicketHelper
    {
        /// <summary>
        /// Loads the user's saved passengers into Context.Passengers.
        /// </summary>
        public static void GetPassengers()
        {
            string json = new HttpClient(Context.Cookies).Post(Context.ServerUrl + "confirmPassenger/getPassengerDTOs", new Dictionary<string, string>());
            Context.Passengers = JsonHelper.FromJson<ServerResponseResult<Dictionary<string, List<PassengerDTOs>>>>(json).data["normal_passengers"];
        }

        /// <summary>
        /// The trains between two stations on a date (yyyy-MM-dd), with their seats; null when the
        /// service refuses.
        /// </summary>
        public static List<QueryLeftNewDTOData> GetTrainDatas(string date, string fromStation, string toStation)
        {
            string url = string.Format("{0}leftTicket/query?leftTicketDTO.train_date={1}&leftTicketDTO.from_station={2}&leftTicketDTO.to_station={3}&purpose_codes=ADULT",
                Context.ServerUrl, date, fromStation, toStation);
            return JsonHelper.FromJson<ServerResponseResult<List<QueryLeftNewDTOData>>>(new HttpClient(Context.Cookies).Get(url)).data;
        }

        /// <summary>
        /// Whether the train has seats of the class: its field (named by seat.Code) says 有 or a
        /// number above 0.
        /// </summary>
        public static bool HasTicket(QueryLeftNewDTOData train, Seat seat)
        {
            string left = (string)typeof(QueryLeftNewDTO).GetProperty(seat.Code).GetValue(train.queryLeftNewDTO, null);
            int count;
            return left == "有" || (int.TryParse(left, out count) && count > 0);
        }

        public static QueryWaitTimeResult QueryOrderWaitTime(string token)
        {
            string json = new HttpClient(Context.Cookies).Get(Context.ServerUrl + "confirmPassenger/queryOrderWaitTime?tourFlag=dc&REPEAT_SUBMIT_TOKEN=" + token);
            return JsonHelper.FromJson<ServerResponseResult<QueryWaitTimeResult>>(json).data;
        }

        /// <summary>
        /// The user's confirmed, unpaid orders, one line each; empty when there are none.
        /// </summary>
        public static string GetNoCompleteData()
        {
            string json = new HttpClient(Context.Cookies).Post(Context.ServerUrl + "queryOrder/queryMyOrderNoComplete", new Dictionary<string, string>());
            Dictionary<string, List<Dictionary<string, string>>> data = JsonHelper.FromJson<ServerResponseResult<Dictionary<string, List<Dictionary<string, string>>>>>(json).data;
            List<Dictionary<string, string>> orders;
            if (data == null || !data.TryGetValue("orderDBList", out orders) || orders == null)
            {
                return string.Empty;
            }
            return string.Join(Environment.NewLine, orders.Select(o => string.Format("订单号[{0}]:{1} {2}次 {3}→{4} {5}开 {6} {7}",
                o["sequence_no"], o["train_date"], o["station_train_code"], o["from_station_name"], o["to_station_name"], o["start_time"], o["seat_type_name"], o["passenger_names"])));
        }
    }
}
