/*
 * The stand-in's ticket service (see Program.cs): every call of shared/protocol.md, answered from
 * data.json and from the sessions, seats and orders kept in memory.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Galrinia.Train.Stubs
{
    /// <summary>
    /// Handle merges the form body with the query string, drops a leading /otn/, finds or creates
    /// the session of the JSESSIONID cookie and, holding the sessions lock, lets Answer choose a
    /// reply, an exception becoming a refusal. A byte array is sent as PNG, a string as text/html,
    /// null as 404 and other objects as JSON. An order moves from Pending (SubmitOrder) to Queued
    /// (Confirm, which takes its seats off counts kept per train, date and class) to unpaid on the
    /// second wait poll; an unpaid order blocks further submissions by its user.
    /// </summary>
    public class TicketService
    {
        private class Session
        {
            public readonly Dictionary<string, string> Codes = new Dictionary<string, string>();
            public string KeyName, KeyValue;
            public JObject User;
            public Order Pending, Queued;
        }

        private class Order
        {
            public JObject User, Train;
            public string Date, Seat, Q, LongToken, ShortToken, Ticket, SequenceNo;
            public List<string> Passengers;
            public int Polls;
        }

        private const string CodeChars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        private static readonly string[] SeatFields = { "swz", "zy", "ze", "rw", "yw", "yz", "wz" };
        private static readonly string[] SeatCodes = { "9", "M", "O", "4", "3", "1", "1" };
        private static readonly string[] SeatNames = { "商务座", "一等座", "二等座", "软卧", "硬卧", "硬座", "无座" };

        private readonly JObject data;
        private readonly Random random = new Random();
        private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        private readonly Dictionary<string, int> seats = new Dictionary<string, int>();
        private readonly List<Order> unpaid = new List<Order>();

        public TicketService(string dataFile)
        {
            data = JObject.Parse(File.ReadAllText(dataFile));
        }

        public void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string form = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            NameValueCollection values = HttpUtility.ParseQueryString(form);
            values.Add(request.QueryString);
            string path = request.Url.AbsolutePath;
            path = path.StartsWith("/otn/") ? path.Substring(5) : path;
            object answer;
            lock (sessions)
            {
                Cookie cookie = request.Cookies["JSESSIONID"];
                if (cookie == null || !sessions.ContainsKey(cookie.Value))
                {
                    cookie = new Cookie("JSESSIONID", Guid.NewGuid().ToString("N").ToUpperInvariant());
                    sessions[cookie.Value] = new Session();
                    context.Response.AddHeader("Set-Cookie", "JSESSIONID=" + cookie.Value + "; Path=/");
                }
                try
                {
                    answer = Answer(path, values, sessions[cookie.Value], cookie.Value);
                }
                catch (Exception ex)
                {
                    answer = Refuse(ex.Message);
                }
            }
            byte[] body = answer as byte[];
            string contentType = body != null ? "image/png" : "application/json;charset=UTF-8";
            if (answer == null)
            {
                context.Response.StatusCode = 404;
                body = new byte[0];
            }
            else if (body == null)
            {
                string text = answer as string ?? JsonConvert.SerializeObject(answer);
                contentType = answer is string ? "text/html;charset=UTF-8" : contentType;
                body = Encoding.UTF8.GetBytes(text);
            }
            Console.WriteLine("{0} {1} {2} -> {3}", DateTime.Now.ToString("HH:mm:ss"), request.HttpMethod, request.Url.PathAndQuery, context.Response.StatusCode);
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private object Answer(string path, NameValueCollection values, Session session, string id)
        {
            switch (path)
            {
                case "resources/js/framework/station_name.js":
                    return "var station_names ='" + string.Concat(data["stations"].Select((s, i) => string.Format("@{0}|{1}|{2}|{3}|{0}|{4}", s["short"], s["name"], s["code"], s["pinyin"], i))) + "';";
                case "passcodeNew/getPassCodeNew":
                    return CodeImage(session, id, values["rand"]);
                case "passcodeNew/checkRandCodeAnsyn":
                    return Success(new { result = CodeMatches(session, values["rand"], values["randCode"]) ? "1" : "0" });
                case "login/init":
                    session.KeyName = RandomText(8);
                    session.KeyValue = RandomText(16);
                    return string.Format("<html><body><form id=\"loginForm\"><input type=\"hidden\" id=\"dynamicKey\" name=\"{0}\" value=\"{1}\"/></form></body></html>", session.KeyName, session.KeyValue);
                case "login/loginAysnSuggest":
                    return Login(session, values);
            }
            if (session.User == null)
            {
                return path == "leftTicket/query" || path.StartsWith("confirmPassenger/") || path.StartsWith("queryOrder/") || path == "login/userName" ? Refuse("用户未登录") : null;
            }
            switch (path)
            {
                case "login/userName":
                    return Success(new { name = session.User["realName"] });
                case "confirmPassenger/getPassengerDTOs":
                    return Success(new
                    {
                        normal_passengers = session.User["passengers"].Select(p => new
                        {
                            code = p["code"], passenger_name = p["name"], passenger_id_type_code = p["idType"], passenger_id_type_name = p["idTypeName"],
                            passenger_id_no = p["idNo"], mobile_no = p["mobile"], email = p["email"]
                        })
                    });
                case "leftTicket/query":
                    return Query(values["leftTicketDTO.train_date"], values["leftTicketDTO.from_station"], values["leftTicketDTO.to_station"]);
                case "confirmPassenger/autoSubmitOrderRequest":
                    return SubmitOrder(session, values);
                case "confirmPassenger/getQueueCountAsync":
                    return QueueCount(session, values);
                case "confirmPassenger/confirmSingleForQueueAsys":
                    return Confirm(session, values);
                case "confirmPassenger/queryOrderWaitTime":
                    return WaitTime(session, values["REPEAT_SUBMIT_TOKEN"]);
                case "queryOrder/queryMyOrderNoComplete":
                    return NoComplete(session.User);
            }
            return null;
        }

        private static object Success(object data)
        {
            return new { status = true, data = data, messages = new string[0] };
        }

        private static object Refuse(string message)
        {
            return new { status = false, data = (object)null, messages = new[] { message } };
        }

        private string RandomText(int length)
        {
            return new string(Enumerable.Range(0, length).Select(i => CodeChars[random.Next(CodeChars.Length)]).ToArray());
        }

        private byte[] CodeImage(Session session, string id, string rand)
        {
            string code = RandomText(4);
            session.Codes[rand ?? string.Empty] = code;
            Console.WriteLine("code {0} for {1} of session {2}", code, rand, id);
            using (Bitmap bitmap = new Bitmap(78, 26))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
            using (MemoryStream stream = new MemoryStream())
            {
                graphics.Clear(Color.White);
                for (int i = 0; i < 4; i++)
                {
                    graphics.DrawLine(Pens.LightGray, random.Next(78), random.Next(26), random.Next(78), random.Next(26));
                    graphics.DrawString(code[i].ToString(), font, Brushes.DarkBlue, 4 + i * 18, random.Next(4));
                }
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        private static bool CodeMatches(Session session, string rand, string code)
        {
            string expected;
            return session.Codes.TryGetValue(rand ?? string.Empty, out expected) && string.Equals(expected, code, StringComparison.OrdinalIgnoreCase);
        }

        private object Login(Session session, NameValueCollection values)
        {
            bool keyPair = session.KeyName != null && values[session.KeyName] == session.KeyValue;
            bool code = CodeMatches(session, "sjrand", values["randCode"]);
            // A login code serves one attempt.
            session.Codes.Remove("sjrand");
            JObject user = data["users"].Cast<JObject>().FirstOrDefault(u => (string)u["name"] == values["loginUserDTO.user_name"]);
            if (!keyPair)
            {
                return Refuse("请求无效,请刷新登录页面后重试");
            }
            if (!code)
            {
                return Refuse("验证码不正确");
            }
            if (user == null)
            {
                return Refuse("登录名不存在");
            }
            if ((string)user["password"] != values["userDTO.password"])
            {
                return Refuse("密码输入错误");
            }
            session.User = user;
            return Success(new { loginCheck = "Y" });
        }

        private JObject Station(string code)
        {
            return data["stations"].Cast<JObject>().First(s => (string)s["code"] == code);
        }

        private int SeatsLeft(JObject train, string date, string field)
        {
            int left;
            return seats.TryGetValue(train["code"] + "|" + date + "|" + field, out left) ? left : (int)train["seats"][field];
        }

        private object Query(string date, string from, string to)
        {
            return Success(data["trains"].Cast<JObject>().Where(t => (string)t["from"] == from && (string)t["to"] == to).Select(t =>
            {
                JObject dto = new JObject
                {
                    { "train_no", t["no"] }, { "station_train_code", t["code"] }, { "from_station_telecode", from },
                    { "from_station_name", Station(from)["name"] }, { "to_station_telecode", to }, { "to_station_name", Station(to)["name"] },
                    { "start_time", t["start"] }, { "arrive_time", t["arrive"] },
                    { "lishi", TimeSpan.FromMinutes(((TimeSpan.Parse((string)t["arrive"]) - TimeSpan.Parse((string)t["start"])).TotalMinutes + 1440) % 1440).ToString(@"hh\:mm") }
                };
                foreach (string field in SeatFields)
                {
                    int left = t["seats"][field] == null ? -1 : SeatsLeft(t, date, field);
                    dto[field + "_num"] = left < 0 ? "--" : left == 0 ? "无" : left < 20 ? left.ToString() : "有";
                }
                string secret = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Join("|", t["code"], date, from, to)));
                return new { queryLeftNewDTO = dto, secretStr = secret };
            }).ToList());
        }

        private object SubmitOrder(Session session, NameValueCollection values)
        {
            if (unpaid.Any(o => o.User == session.User))
            {
                return Refuse("您还有未处理的订单，请您到<a href=\"../queryOrder/initNoComplete\">[未完成订单]</a>进行处理！");
            }
            string[] secret = Encoding.UTF8.GetString(Convert.FromBase64String(values["secretStr"] ?? string.Empty)).Split('|');
            JObject train = data["trains"].Cast<JObject>().FirstOrDefault(t => (string)t["code"] == secret[0]);
            string[][] passengers = (values["passengerTicketStr"] ?? string.Empty).Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(',')).ToArray();
            if (train == null || secret.Length < 4 || passengers.Length == 0 || passengers.Any(p => p.Length < 8))
            {
                return Refuse("订单信息有误,请重新查询");
            }
            string date = secret[1];
            // 硬座 and 无座 share code 1: the first class of the code that has seats enough is taken.
            string[] fields = Enumerable.Range(0, SeatFields.Length).Where(i => SeatCodes[i] == passengers[0][0] && train["seats"][SeatFields[i]] != null).Select(i => SeatFields[i]).ToArray();
            string seat = fields.FirstOrDefault(f => SeatsLeft(train, date, f) >= passengers.Length);
            if (seat == null)
            {
                return Refuse("很抱歉，您选择的席别余票不足！");
            }
            session.Pending = new Order
            {
                User = session.User, Train = train, Date = date, Seat = seat, Passengers = passengers.Select(p => p[3]).ToList(),
                Q = "P" + random.Next(1, 10), LongToken = Guid.NewGuid().ToString("N") + RandomText(24), ShortToken = Guid.NewGuid().ToString("N")
            };
            return Success(new { submitStatus = true, result = string.Join("#", session.Pending.Q, session.Pending.LongToken, session.Pending.ShortToken) });
        }

        private object QueueCount(Session session, NameValueCollection values)
        {
            Order order = session.Pending;
            if (order == null || values["REPEAT_SUBMIT_TOKEN"] != order.ShortToken)
            {
                return Refuse("订单信息已过期,请重新提交");
            }
            int count = SeatsLeft(order.Train, order.Date, order.Seat);
            int countT = sessions.Values.Count(s => s != session && s.Pending != null && s.Pending.Train == order.Train && s.Pending.Date == order.Date && s.Pending.Seat == order.Seat);
            order.Ticket = RandomText(32);
            return Success(new { count = count.ToString(), countT = countT.ToString(), op_2 = countT >= count ? "true" : "false", ticket = order.Ticket });
        }

        private object Confirm(Session session, NameValueCollection values)
        {
            Order order = session.Pending;
            string error = null;
            if (!CodeMatches(session, "randp", values["randCode"]))
            {
                error = "randCodeError";
            }
            else if (order == null || values["key_check_isChange"] != order.LongToken || values["REPEAT_SUBMIT_TOKEN"] != order.ShortToken
                || values["leftTicketStr"] != order.Ticket || values["train_location"] != order.Q)
            {
                error = "订单已失效,请重新提交";
            }
            else if (SeatsLeft(order.Train, order.Date, order.Seat) < order.Passengers.Count)
            {
                error = "很抱歉，余票不足";
            }
            if (error != null)
            {
                return Success(new { submitStatus = false, errMsg = error });
            }
            seats[order.Train["code"] + "|" + order.Date + "|" + order.Seat] = SeatsLeft(order.Train, order.Date, order.Seat) - order.Passengers.Count;
            order.SequenceNo = "E" + random.Next(100000000, 999999999);
            session.Queued = order;
            session.Pending = null;
            return Success(new { submitStatus = true });
        }

        private object WaitTime(Session session, string token)
        {
            Order order = session.Queued;
            if (order == null || order.ShortToken != token)
            {
                return Refuse("没有排队中的订单");
            }
            // The first poll finds the order queued; the next finds it done.
            if (++order.Polls == 1)
            {
                return Success(new { queryOrderWaitTimeStatus = true, count = 0, waitTime = 1, orderId = (string)null });
            }
            session.Queued = null;
            unpaid.Add(order);
            return Success(new { queryOrderWaitTimeStatus = true, count = 0, waitTime = -1, orderId = order.SequenceNo });
        }

        private object NoComplete(JObject user)
        {
            JObject result = new JObject();
            List<Order> orders = unpaid.Where(o => o.User == user).ToList();
            if (orders.Count > 0)
            {
                result["orderDBList"] = JArray.FromObject(orders.Select(o => new
                {
                    sequence_no = o.SequenceNo, train_date = o.Date, station_train_code = o.Train["code"], from_station_name = Station((string)o.Train["from"])["name"],
                    to_station_name = Station((string)o.Train["to"])["name"], start_time = o.Train["start"],
                    seat_type_name = SeatNames[Array.IndexOf(SeatFields, o.Seat)], passenger_names = string.Join(",", o.Passengers)
                }));
            }
            return Success(result);
        }
    }
}
