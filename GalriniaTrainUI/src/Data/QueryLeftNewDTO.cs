namespace Galrinia.Train.Data
{
    /// <summary>
    /// A train between two stations on one day, with the seats left of each class: "--" where the
    /// train has no such class, "无" when none are left, a number, or "有" for many.
    /// </summary>
    public class QueryLeftNewDTO
    {
        public string train_no { get; set; }
        public string station_train_code { get; set; }
        public string from_station_telecode { get; set; }
        public string from_station_name { get; set; }
        public string to_station_telecode { get; set; }
        public string to_station_name { get; set; }
        public string start_time { get; set; }
        public string arrive_time { get; set; }
        public string lishi { get; set; }
        public string swz_num { get; set; }
        public string zy_num { get; set; }
        public string ze_num { get; set; }
        public string rw_num { get; set; }
        public string yw_num { get; set; }
        public string yz_num { get; set; }
        public string wz_num { get; set; }

        public override string ToString()
        {
            return string.Format("[{0}] 商务座:{1} 一等座:{2} 二等座:{3} 软卧:{4} 硬卧:{5} 硬座:{6} 无座:{7}",
                station_train_code, swz_num, zy_num, ze_num, rw_num, yw_num, yz_num, wz_num);
        }
    }
}
