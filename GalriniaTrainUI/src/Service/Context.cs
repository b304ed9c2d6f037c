using System.Collections.Generic;
using System.Configuration;
using System.Net;
using Galrinia.Train.Data;

namespace Galrinia.Train.Service
{
    /// <summary>
    /// What the whole program shares: the service's address and session cookies, the signed-in
    /// user, and the stations, passengers and seat classes loaded from the service.
    /// </summary>
    public static class Context
    {
        public static readonly string SystemName = "飞鸿火车票";

        /// <summary>
        /// The service's address, ending in "/", from the ServerUrl setting of App.config.
        /// </summary>
        public static readonly string ServerUrl = ConfigurationManager.AppSettings["ServerUrl"];

        public static readonly string MailAddress = ConfigurationManager.AppSettings["MailAddress"];

        public static readonly string LoginRandCodeUrl = ServerUrl + "passcodeNew/getPassCodeNew?module=login&rand=sjrand";

        public static readonly string LoginReferer = ServerUrl + "login/init";

        public static readonly string InitNoCompleteUrl = ServerUrl + "queryOrder/initNoComplete";

        /// <summary>
        /// Days ahead that tickets of scheduled trains are sold.
        /// </summary>
        public static readonly int BeforeDay = 59;

        /// <summary>
        /// Days ahead that tickets of extra trains are sold.
        /// </summary>
        public static readonly int LinkeBeforeDay = 19;

        public static readonly CookieContainer Cookies = new CookieContainer();

        public static string UserName { get; set; }

        public static string RealName { get; set; }

        public static List<PassengerDTOs> Passengers { get; set; }

        public static List<Station> Stations { get; set; }

        public static List<Seat> Seats { get; set; }
    }
}
