/*
 * Drives the whole booking session from one form: background workers load stations and seat
 * classes, fetch and check the login code, sign in and load saved passengers, and a timer
 * repeatedly runs a booking pass. Each pass walks the chosen date × train × seat combinations and,
 * when seats are free, submits an order. It reads the queue state, shows the order code image and
 * then waits on its worker thread. The user's typed code runs ConfirmOrder on a second worker. The
 * two workers talk only through the submit and submitpro flags plus the token and passenger
 * strings that OrderTicket fills in before ConfirmOrder reads them.
 */
using Galrinia.Train.Common.Convertor;
using Galrinia.Train.Common.Http;
using Galrinia.Train.Common.Mail;
using Galrinia.Train.Common.Net;
using Galrinia.Train.Data;
using Galrinia.Train.Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Galrinia.Train.UI.Properties;
using System.Reflection;

namespace Galrinia.Train.UI
{
    public partial class MainForm : BaseForm
    {
        /// <summary>
        /// Number of query attempts since the last start; AutoSubmit adds one per date/train pair,
        /// so one date with three checked trains adds 3 per timer pass.
        /// </summary>
        private long runTimes;

        /// <summary>
        /// Login code copied from txtRandCode once it reaches four characters; it is the value
        /// checked and sent with the login.
        /// </summary>
        private string loginRandCode = string.Empty;

        private bool isUULogin;

        private bool isLogin;

        /// <summary>
        /// Result of the last login code check; bwCheckRandCode_RunWorkerCompleted only starts the
        /// login worker when this is true.
        /// </summary>
        private bool isCheckRandCodePass;

        /// <summary>
        /// Shared success flag: ConfirmOrder sets it true only after the order shows up as
        /// incomplete, OrderTicket's wait loop and AutoSubmit read it, and bwStartService_DoWork
        /// overwrites it with AutoSubmit's result.
        /// </summary>
        private bool submit;

        private int codeId;

        /// <summary>
        /// OrderTicket sets this to true before its wait loop, and ConfirmOrder sets it to false on
        /// any failure, so the loop ends early instead of waiting out the full 30 seconds.
        /// </summary>
        private bool submitpro = true;

        /// <summary>
        /// Order tokens that OrderTicket fills from the submit response and the queue response, and
        /// that ConfirmOrder and the wait-time poll read afterwards.
        /// </summary>
        private Token token;

        /// <summary>
        /// Four-character order code taken from txtOrderRandCodeString and sent by ConfirmOrder.
        /// </summary>
        private string orderRandCode;

        /// <summary>
        /// Snapshot of the checked dates, passengers, seats and trains, taken by CheckStartInput
        /// when booking starts; every later timer pass reuses it, so changing the lists while
        /// running has no effect until the next start.
        /// </summary>
        private Condition condition;

        private readonly Color defaultColor = Color.White;

        private readonly Color errorColor = Color.Red;

        private readonly Color successColor = Color.Lime;

        private readonly Color warningColor = Color.Yellow;

        /// <summary>
        /// Trains supplied by the search dialog; bound as clbTrain's data source.
        /// </summary>
        private List<QueryLeftNewDTOData> trainData = new List<QueryLeftNewDTOData>();

        /// <summary>
        /// Per-passenger ticket segments built by OrderTicket and sent by ConfirmOrder; it is
        /// cleared before each build, so it holds only the latest order's passengers.
        /// </summary>
        private StringBuilder passengerTicketStr = new StringBuilder();

        /// <summary>
        /// Shorter per-passenger segments built alongside passengerTicketStr, with the same
        /// lifetime.
        /// </summary>
        private StringBuilder oldPassengerStr = new StringBuilder();

        /// <summary>
        /// Service that shares Context.Cookies, so station loading, login, order calls and the
        /// order code image all use the same cookie store.
        /// </summary>
        private TicketService ticketService = new TicketService(Context.Cookies);

        public MainForm(string[] args)
        {
            // The form only opens when the first argument equals a fixed marker; otherwise it
            // shows a notice and exits the process before any controls are built.
            if (args.Length <= 0)
            {
                MessageBox.Show(Context.SystemName + "是飞鸿浏览器的插件，不能独立运行", Context.SystemName,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information);
                Environment.Exit(0);
            }
            else
            {
                if (args[0] != "leocatplugin")
                {
                    MessageBox.Show(Context.SystemName + "是飞鸿浏览器的插件，不能独立运行", Context.SystemName,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                    Environment.Exit(0);
                }
            }
            this.InitializeComponent();
            // Turns off the Windows Forms cross-thread check, which lets the DoWork handlers below
            // write to controls such as txtOut and the picture boxes directly from worker threads.
            CheckForIllegalCrossThreadCalls = false;
            this.SetSystem();
        }

        /// <summary>
        /// On load, starts initialisation in the background; its completion handler then fetches
        /// the first login code image. The travel date labels stay hidden until a train is added.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            if (!this.bwInit.IsBusy)
            {
                this.bwInit.RunWorkerAsync();
            }

            this.label10.Visible = false;
            this.labelDate.Visible = false;
        }

        /// <summary>
        /// Clicking the image fetches a fresh login code; the IsBusy check drops clicks while a
        /// fetch is still running.
        /// </summary>
        private void pbRandCodeImage_Click(object sender, EventArgs e)
        {
            if (!this.bwGetRandCodeImage.IsBusy)
            {
                this.bwGetRandCodeImage.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Field checks run on the UI thread first; the code check and then the login happen in
        /// chained workers.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (!this.CheckLoginInput())
            {
                return;
            }
            if (!this.bwCheckRandCode.IsBusy)
            {
                this.bwCheckRandCode.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Typing the fourth character of the login code stores it and starts the login at once, so
        /// no button press is needed. Clearing the box sets the length to 0 and therefore never
        /// triggers this.
        /// </summary>
        private void txtRandCode_TextChanged(object sender, EventArgs e)
        {
            if (this.txtRandCode.Text.Trim().Length != 4)
            {
                return;
            }
            this.loginRandCode = this.txtRandCode.Text.Trim();
            this.btnLogin.PerformClick();
        }

        /// <summary>
        /// The dialog reports its chosen trains through OnAddingTrain while it is still open.
        /// </summary>
        private void lnkAddTrain_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (TrainSearchForm form = new TrainSearchForm())
            {
                form.OnAddingTrain += new TrainSearchForm.AddingTrainHandler(this.frm_OnAddingTrain);
                form.ShowDialog();
            }
        }

        //查询列车信息
        private void frm_OnAddingTrain(object sender, List<QueryLeftNewDTOData> data, string date)
        {
            // The date becomes labelDate's text, which GetOrderDateTimes later parses as the travel
            // date. Every added train starts checked.
            this.label10.Visible = true;
            this.labelDate.Visible = true;
            this.labelDate.Text = date;
            this.trainData = data;
            this.BindTrains();
            for (int i = 0; i < this.clbTrain.Items.Count; i++)
            {
                this.clbTrain.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Validates and snapshots the selections, then locks the inputs and starts the polling
        /// timer with the interval from nudTick (1 to 100000 ms, default 5000). runTimes and the
        /// success flag are reset for the new run.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            string message = this.CheckStartInput();
            if (!string.IsNullOrWhiteSpace(message))
            {
                this.ScrollMessage(message, warningColor);
                return;
            }
            this.submit = false;
            this.ScrollMessage("已启动自动订票.");
            this.SetUIEnable(false);
            this.timer.Interval = (int)this.nudTick.Value;
            this.runTimes = 0;
            this.timer.Start();
        }

        /// <summary>
        /// Stops only future timer ticks; a booking pass already running on bwStartService
        /// continues until it returns.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            this.ScrollMessage("已停止自动订票.");
            this.timer.Stop();
            this.SetUIEnable(true);
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            this.ConfirmExit();
        }

        private void miClearOut_Click(object sender, EventArgs e)
        {
            this.txtOut.Clear();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form whatever control has focus; F4 is matched
        /// but does nothing.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F3:
                    this.btnLogin.PerformClick();
                    break;
                case Keys.F4:
                    break;
                case Keys.F5:
                    this.btnStart.PerformClick();
                    break;
                case Keys.F6:
                    this.btnStop.PerformClick();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Links detected in the log box are opened with the shell's default handler.
        /// </summary>
        private void txtOut_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Mono finds no handler for a link of its own, so the desktop's xdg-open is named.
            System.Diagnostics.Process.Start("xdg-open", e.LinkText);
        }

        /// 全选车次
        private void lnkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < clbTrain.Items.Count; i++)
            {
                clbTrain.SetItemChecked(i, true);
            }
        }

        /// 反选车次
        private void lnkInvert_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < clbTrain.Items.Count; i++)
            {
                // Flips each train's check state, so checked trains become unchecked and unchecked
                // trains become checked.
                clbTrain.SetItemChecked(i, !clbTrain.GetItemChecked(i));
            }
        }

        /// <summary>
        /// Four typed characters store the order code and start confirmation on its own worker
        /// while OrderTicket is still waiting. Shorter input, and the clearing done after each
        /// attempt, never trigger it.
        /// </summary>
        private void txtOrderRandCodeString_TextChanged(object sender, EventArgs e)
        {
            if (txtOrderRandCodeString.Text.Trim().Length != 4)
            {
                return;
            }
            orderRandCode = txtOrderRandCodeString.Text.Trim();
            if (!bwConfirmOrder.IsBusy)
            {
                bwConfirmOrder.RunWorkerAsync();
            }
        }

        /// <summary>
        /// The status bar shows the furthest bookable dates, today plus Context.BeforeDay for
        /// scheduled trains and plus Context.LinkeBeforeDay for extra trains, each with the lunar
        /// year, month or day from ChinaDate.
        /// </summary>
        private void SetSystem()
        {
            this.Text = Context.SystemName;
            this.notifyIcon.BalloonTipTitle = Context.SystemName;
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this.pbRandCodeImage, "单击刷新验证码");
            DateTime dt1 = DateTime.Now.AddDays(Context.BeforeDay);
            DateTime dt2 = DateTime.Now.AddDays(Context.LinkeBeforeDay);
            this.lblStatusText.Text = string.Format("今天可预订{0}(阴历{1}{2}{3})的图定列车车票，{4}(阴历{5}{6})的临客列车车票",
                dt1.ToString("yyyy年MM月dd日"),
                ChinaDate.GetYear(dt1),
                ChinaDate.GetMonth(dt1),
                ChinaDate.GetDay(dt1),
                dt2.ToString("MM月dd日"),
                ChinaDate.GetMonth(dt2),
                ChinaDate.GetDay(dt2));
        }

        /// <summary>
        /// Does nothing unless an incomplete order is found. It mails the first saved passenger's
        /// address, which need not be one of the checked passengers, and loops a sound until the
        /// user closes the message box.
        /// </summary>
        private void SendMail()
        {
            string message = TicketHelper.GetNoCompleteData();
            if (string.IsNullOrWhiteSpace(message))
            {
                return;
            }
            PassengerDTOs passenger = Context.Passengers[0];

            message = string.Format("{0}，恭喜您，您的12306帐号[{1}]订票成功！{2}", Context.RealName, Context.UserName, message);

            string subject = string.Format("飞鸿浏览器提醒--{0}--购票信息", Context.SystemName);
            MailHelper.Send(Context.MailAddress, passenger.email, subject, message + "\r\n\r\n\r\n by 飞鸿浏览器\r\n http://www.feihong.example");
            // MessageBox.Show blocks this UI-thread call, so the looping sound plays until the box
            // is dismissed and is then stopped.
            SoundPlayer soundPlayer = new SoundPlayer(Resources.Message);
            soundPlayer.PlayLooping();
            MessageBox.Show(message, Context.SystemName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            soundPlayer.Stop();
        }

        private void LoadStations()
        {
            Context.Stations = ticketService.GetStationInfo();
        }

        private void LoadSeats()
        {
            // Seat classes come from an embedded JSON resource. Each item's Code becomes the list
            // value and its Text the display name.
            Context.Seats = JsonHelper.FromJson<List<Seat>>(Resources.Seats);
            this.clbSeat.DataSource = Context.Seats;
            this.clbSeat.ValueMember = "Code";
            this.clbSeat.DisplayMember = "Text";
        }

        private void BindPassengers()
        {
            // TicketHelper.GetPassengers is expected to fill Context.Passengers, which is bound
            // right after. The Format handler below replaces the plain name with a fuller line.
            TicketHelper.GetPassengers();
            this.clbPassenger.DataSource = Context.Passengers;
            this.clbPassenger.ValueMember = "code";
            this.clbPassenger.DisplayMember = "passenger_name";
            this.clbPassenger.Format += new ListControlConvertEventHandler(this.clbPassenger_Format);
        }

        private void clbPassenger_Format(object sender, ListControlConvertEventArgs e)
        {
            PassengerDTOs passenger = e.ListItem as PassengerDTOs;
            if (passenger == null)
            {
                return;
            }
            // Shows each passenger as name, ID type name, ID number and mobile number, separated
            // by tabs.
            e.Value = string.Format("{0}\t{1}\t{2}\t{3}"
                , passenger.passenger_name, passenger.passenger_id_type_name, passenger.passenger_id_no, passenger.mobile_no);
        }

        private void BindTrains()
        {
            // Items are QueryLeftNewDTOData objects; the Format handler replaces secretStr with a
            // readable line, and GetOrderTrains casts the checked items back to this type.
            this.clbTrain.DataSource = trainData;
            this.clbTrain.ValueMember = "secretStr";
            this.clbTrain.DisplayMember = "secretStr";
            this.clbTrain.Format += new ListControlConvertEventHandler(this.clbTrain_Format);
        }

        private void clbTrain_Format(object sender, ListControlConvertEventArgs e)
        {
            QueryLeftNewDTOData data = e.ListItem as QueryLeftNewDTOData;
            if (data == null)
            {
                return;
            }
            QueryLeftNewDTO queryLeftNewDTO = data.queryLeftNewDTO;
            // Argument order differs from placeholder order: the line is train code, origin(start
            // time) → destination(arrival time), then the travel time (lishi).
            e.Value = string.Format("{0}\t{1}({3})\t→\t{2}({4})\t\t{5}", queryLeftNewDTO.station_train_code, queryLeftNewDTO.from_station_name, queryLeftNewDTO.to_station_name, queryLeftNewDTO.start_time, queryLeftNewDTO.arrive_time, queryLeftNewDTO.lishi);
        }

        private void ScrollMessage(string msg)
        {
            this.ScrollMessage(msg, this.defaultColor);
        }

        private void ScrollMessage(string msg, Color color)
        {
            this.Output(this.txtOut, msg, color);
        }

        /// <summary>
        /// Yields at most one date: labelDate's text plus a midnight time, parsed with
        /// Convert.ToDateTime. An empty label gives an empty list, and CheckStartInput then reports
        /// it.
        /// </summary>
        private List<DateTime> GetOrderDateTimes()
        {
            List<DateTime> dateTimes = new List<DateTime>();
            if (labelDate.Text != "")
            {
                dateTimes.Add(Convert.ToDateTime(labelDate.Text + " 00:00:00"));
            }

            return dateTimes;
        }

        private void CheckNetStatus()
        {
            int netConnectionInternet = 0;
            // The helper reports whether the machine has any internet connection; the result is
            // only logged and never stops startup.
            bool connected = InternetHelper.InternetGetConnectedState(ref netConnectionInternet, netConnectionInternet);
            this.ScrollMessage("正在检测网络环境...");
            if (connected)
            {
                this.ScrollMessage("检测网络环境完毕,网络畅通.");
                return;
            }
            this.ScrollMessage("网络未连通,请检查网络设置.", this.warningColor);
        }

        /// <summary>
        /// true means idle: the inputs and Start are enabled and Stop and the loading animation are
        /// off; false reverses every one.
        /// </summary>
        private void SetUIEnable(bool enabled)
        {
            this.gbLogin12306.Enabled = enabled;
            this.gbPassenger.Enabled = enabled;
            this.gbSeat.Enabled = enabled;
            this.gbTrain.Enabled = enabled;
            this.btnStart.Enabled = enabled;
            this.btnStop.Enabled = !enabled;
            this.pbLoading.Enabled = !enabled;
            this.pbLoading.Visible = !enabled;
        }

        private bool CheckLoginInput()
        {
            if (string.IsNullOrWhiteSpace(this.txtUserName.Text))
            {
                this.ScrollMessage("请输入12306帐号登录名.", this.warningColor);
                this.txtUserName.Focus();
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.txtPassword.Text))
            {
                this.ScrollMessage("请输入12306帐号密码.", this.warningColor);
                this.txtPassword.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refreshes the condition snapshot and then gathers every problem into one string, so an
        /// empty result means booking may start. More than five passengers is rejected.
        /// </summary>
        private string CheckStartInput()
        {
            StringBuilder msg = new StringBuilder();

            condition = this.GetCondition();

            if (condition.Dates.Count < 1)
            {
                msg.Append("请选择乘车日期.");
            }
            if (condition.Passengers.Count < 1)
            {
                msg.Append("请选择乘车人.");
            }
            if (condition.Passengers.Count > 5)
            {
                msg.Append("最多只能选择5个乘车人.");
            }
            if (condition.Seats.Count < 1)
            {
                msg.Append("请选择席别.");
            }
            if (condition.Trains.Count < 1)
            {
                msg.Append("请选择车次.");
            }
           

            return msg.ToString();
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from OrderTicket. It reveals the order code panel,
        /// brings the form forward and puts the cursor in the code box so the user can type at
        /// once.
        /// </summary>
        private void ShowRand(object obj)
        {
            Image image = obj as Image;
            if (image == null)
            {
                return;
            }
            this.groupBox8.Visible = true;
            this.pnlRandCode.Visible = true;
            this.SetOrderRandCodeImage(image);
            this.Show();
            this.Activate();
            this.txtOrderRandCodeString.Focus();
        }

        /// <summary>
        /// Shows an image in the order code box and releases the one it replaces: the form's own
        /// copy of a code image or a loading image.
        /// </summary>
        private void SetOrderRandCodeImage(Image image)
        {
            if (this.pbOrderRandCodeImage.Image != null)
            {
                this.pbOrderRandCodeImage.Image.Dispose();
            }
            this.pbOrderRandCodeImage.Image = image;
        }

        private List<PassengerDTOs> GetOrderPassengers()
        {
            // ToList copies the checked items, so the condition keeps the selection made at start
            // time.
            return this.clbPassenger.CheckedItems.Cast<PassengerDTOs>().ToList();
        }

        private List<Seat> GetOrderSeatTypes()
        {
            return this.clbSeat.CheckedItems.Cast<Seat>().ToList();
        }

        private List<QueryLeftNewDTOData> GetOrderTrains()
        {
            return
                this.clbTrain.CheckedItems.Cast<QueryLeftNewDTOData>().ToList();
        }

        private Condition GetCondition()
        {
            return new Condition
            {
                Dates = this.GetOrderDateTimes(),
                Passengers = this.GetOrderPassengers(),
                Seats = this.GetOrderSeatTypes(),
                Trains = this.GetOrderTrains()
            };
        }

        /// <summary>
        /// One booking pass: for every date and checked train it fetches fresh availability for
        /// that origin and destination and finds the same train code. It then tries each checked
        /// seat class that HasTicket reports as free. The first confirmed order stops the timer and
        /// returns true; otherwise the pass returns false after all combinations.
        /// </summary>
        private bool AutoSubmit()
        {
            foreach (DateTime dateTime in this.condition.Dates)
            {
                foreach (QueryLeftNewDTOData train in this.condition.Trains)
                {
                    this.runTimes += 1;
                    // Clears any leftover order code; an empty box does not trigger confirmation.
                    this.txtOrderRandCodeString.Text = string.Empty;
                    this.ScrollMessage(string.Format("开始第{0}次查询...", runTimes));
                    List<QueryLeftNewDTOData> trainDatas = TicketHelper.GetTrainDatas(dateTime.ToString("yyyy-MM-dd"), train.queryLeftNewDTO.from_station_telecode, train.queryLeftNewDTO.to_station_telecode);
                    if (trainDatas == null || trainDatas.Count < 1)
                    {
                        this.ScrollMessage(string.Format("未查询出[{0}→{1}]的余票信息.", train.queryLeftNewDTO.from_station_name, train.queryLeftNewDTO.to_station_name), this.errorColor);                        
                    }
                    else
                    {
                        // SingleOrDefault returns null when the train is missing from the fresh
                        // results and throws when the code appears twice; the throw is caught and
                        // logged by bwStartService_DoWork.
                        QueryLeftNewDTOData queryLeftNewDTOData = trainDatas.SingleOrDefault(m => m.queryLeftNewDTO.station_train_code == train.queryLeftNewDTO.station_train_code);
                        if (queryLeftNewDTOData == null)
                        {
                            this.ScrollMessage(string.Format("未查询出{0}次列车余票信息.", train.queryLeftNewDTO.station_train_code), this.errorColor);
                        }
                        else
                        {
                            this.ScrollMessage(queryLeftNewDTOData.queryLeftNewDTO.ToString());
                            foreach (Seat seatType in this.condition.Seats)
                            {
                                if (TicketHelper.HasTicket(queryLeftNewDTOData, seatType))
                                {
                                    QueryEntity queryEntity = new QueryEntity
                                    {
                                        train_date = dateTime.ToString("yyyy-MM-dd"),
                                        SeatType = seatType,
                                        from_station_telecode_name = queryLeftNewDTOData.queryLeftNewDTO.from_station_name,
                                        to_station_telecode_name = queryLeftNewDTOData.queryLeftNewDTO.to_station_name
                                    };
                                    // OrderTicket blocks this worker for up to about 30 seconds
                                    // while the user types the order code.
                                    this.OrderTicket(queryLeftNewDTOData, this.condition.Passengers, queryEntity);
                                    // Spins until the confirmation worker finishes, so submit is
                                    // read only after ConfirmOrder has written it.
                                    do
                                    {
                                    }
                                    while (this.bwConfirmOrder.IsBusy);
                                    if (this.submit)
                                    {
                                        this.timer.Stop();
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                   
                }
            }
            return false;
        }

        /// <summary>
        /// Submits the order, reads the queue, fetches the order code image and then waits. Every
        /// failure sets submit to false and returns at once. On success it leaves token and the two
        /// passenger strings ready for ConfirmOrder.
        /// </summary>
        private void OrderTicket(QueryLeftNewDTOData train, List<PassengerDTOs> passengers, QueryEntity qe)
        {
            this.ScrollMessage("开始订票...");
            string passengerName = passengers.Aggregate(string.Empty, (current, passenger) => current + passenger.passenger_name + ",").TrimEnd(',');
            this.ScrollMessage(string.Format("开始为[{0}]预订[{1}][{2}]次[{3}]票...",
                passengerName,
                qe.train_date,
                train.queryLeftNewDTO.station_train_code,
                qe.SeatType.Text));
            this.passengerTicketStr.Clear();
            this.oldPassengerStr.Clear();
            foreach (PassengerDTOs passengerDTOs in passengers)
            {
                // One segment per passenger: seat value, 0, 1, name, ID type code, ID number,
                // mobile, N, then an underscore. For seat S and passenger N/T/I/M this gives
                // "S,0,1,N,T,I,M,N_", and the segments are joined end to end.
                this.passengerTicketStr.AppendFormat("{0},0,1,{1},{2},{3},{4},N_",
                    qe.SeatType.Value,
                    passengerDTOs.passenger_name,
                    passengerDTOs.passenger_id_type_code,
                    passengerDTOs.passenger_id_no,
                    passengerDTOs.mobile_no);
                // Shorter segment per passenger: name, ID type code, ID number, then 1 and an
                // underscore, for example "N,T,I,1_".
                this.oldPassengerStr.AppendFormat("{0},{1},{2},1_", passengerDTOs.passenger_name, passengerDTOs.passenger_id_type_code, passengerDTOs.passenger_id_no);
            }
            this.ScrollMessage("正在提交订单请求...");
            ServerResponseResult<AutoSubmitOrderRequestData> serverResponseResult = this.ticketService.AutoSubmitOrderRequest(train, qe, passengers);
            if (serverResponseResult == null)
            {
                this.ScrollMessage("提交订单请求失败.", this.errorColor);
                this.submit = false;
                return;
            }
            if (!serverResponseResult.status || serverResponseResult.data == null || !serverResponseResult.data.submitStatus)
            {
                string message = string.Empty;
                if (serverResponseResult.messages != null && serverResponseResult.messages.Count > 0)
                {
                    message = serverResponseResult.messages.Aggregate(string.Empty, (current, m) => current + string.Format("{0},", m)).TrimEnd(',');
                    // Server messages are joined with commas. The embedded incomplete-order link
                    // is replaced by Context.InitNoCompleteUrl, full-width commas become ASCII
                    // commas and exclamation marks are removed.
                    message = message.Replace("<a href=\"../queryOrder/initNoComplete\">[未完成订单]</a>", string.Format(" {0} ", Context.InitNoCompleteUrl)).Replace("，", ",").Replace("！", "").Replace("!", "");
                }
                this.ScrollMessage(string.Format("提交订单请求失败,{0}.", message), this.errorColor);
                this.submit = false;
                return;
            }
            // The result must hold at least three '#'-separated parts: "a#b#c" gives Q=a,
            // LongToken=b, ShortToken=c, extra parts are ignored and fewer than three counts as
            // failure.
            string[] tokenArray = serverResponseResult.data.result.Split('#');
            if (tokenArray.Length < 3)
            {
                this.ScrollMessage("提交订单请求失败.", this.errorColor);
                this.submit = false;
                return;
            }
            this.ScrollMessage("成功提交订单请求.");
            this.token = new Token
            {
                Q = tokenArray[0],
                LongToken = tokenArray[1],
                ShortToken = tokenArray[2]
            };
            this.ScrollMessage("正在查询排队详情...");
            ServerResponseResult<GetQueueCountAsyncData> queueCountResult = this.ticketService.GetQueueCountAsync(train, qe, passengers, this.token);
            if (queueCountResult == null)
            {
                this.ScrollMessage("查询排队详情失败.", this.errorColor);
                this.submit = false;
                return;
            }
            if (!queueCountResult.status || queueCountResult.data == null)
            {
                string message = string.Empty;
                if (queueCountResult.messages != null)
                {
                    message = queueCountResult.messages.Aggregate(string.Empty, (current, m) => current + string.Format("{0},", m)).TrimEnd(',');
                }
                this.ScrollMessage(string.Format("查询排队详情失败,{0}.", message), this.errorColor);
                this.submit = false;
                return;
            }
            this.ScrollMessage(string.Format("本次列车您选择的[{0}]尚有余票{1}张.", qe.SeatType.Text, queueCountResult.data.count));
            // op_2 and countT come back as strings and are compared as text; both only add log
            // lines and never stop the order.
            if (queueCountResult.data.op_2 == "true")
            {
                this.ScrollMessage("目前排队人数已经超过余票张数,请您选择其他席别或车次.", this.errorColor);
            }
            if (queueCountResult.data.countT != "0")
            {
                this.ScrollMessage(string.Format("目前排队人数{0}人.", queueCountResult.data.countT));
            }
            this.ScrollMessage("成功查询排队详情.");
            // The queue response's ticket value is added to the token before confirmation.
            this.token.ticket = queueCountResult.data.ticket;
            this.ScrollMessage("正在获取验证码图片...");
            Image orderRandCodeImage = this.ticketService.GetOrderRandCodeImage();
            if (orderRandCodeImage == null)
            {
                this.ScrollMessage("获取验证码图片失败.", this.errorColor);
                this.submit = false;
                return;
            }
            this.ScrollMessage("成功获取验证码图片.");
            // Invoke runs ShowRand on the UI thread and waits for it; the image passed is a clone,
            // so the form gets its own copy.
            this.Invoke(new CommonHandler(this.ShowRand), orderRandCodeImage.Clone());
            SoundPlayer soundPlayer = new SoundPlayer(Resources.train);
            soundPlayer.PlayLooping();
            // Reset both flags right before waiting, so only ConfirmOrder's outcome for this order
            // can end the loop below.
            this.submit = false;
            this.submitpro = true;
            this.ScrollMessage("票已经锁定，请在30秒内填入提交订单验证码.", this.errorColor);
            this.Invoke(new CommonHandler(this.ShowRand), orderRandCodeImage.Clone());
            orderRandCodeImage.Dispose();
            // Sleeps in 50 ms steps from 30000 down past 0, about 601 steps or roughly 30 seconds.
            // The alert sound stops once the counter reaches 26661 or less, which happens on the
            // 67th step (30000 − 67×50 = 26650), about 3.35 seconds in.
            for (int timeLeft = 30000; timeLeft >= 0; )
            {
                Thread.Sleep(50);
                timeLeft -= 50;
                if (timeLeft <= 26661)
                {
                    soundPlayer.Stop();
                }
                // submit true means ConfirmOrder succeeded; submitpro false means it failed.
                // Either ends the wait before the timeout.
                if (this.submit)
                {
                    break;
                }
                if (!this.submitpro)
                {
                    break;
                }
            }
            // An early end leaves the alert sound looping unless it is stopped here.
            soundPlayer.Stop();
            soundPlayer.Dispose();
        }

        /// <summary>
        /// Runs on bwConfirmOrder with the token and passenger strings left by OrderTicket. It
        /// confirms the order, waits in the server queue and then checks for an incomplete order.
        /// Only that last check sets submit to true, and every failure also sets submitpro to false
        /// to release OrderTicket's wait.
        /// </summary>
        private void ConfirmOrder()
        {
            this.ScrollMessage("正在确认订单...");
            ServerResponseResult<ConfirmSingleForQueueAsysData> serverResponseResult = this.ticketService.ConfirmSingleForQueueAsys(this.passengerTicketStr.ToString(), this.oldPassengerStr.ToString(), this.token, this.orderRandCode);
            if (serverResponseResult == null)
            {
                this.ScrollMessage("确认订单失败.", this.errorColor);
                this.submit = false;
                this.submitpro = false;
                return;
            }
            if (!serverResponseResult.status || serverResponseResult.data == null || !serverResponseResult.data.submitStatus)
            {
                string reason;
                // A null data object gives an empty reason, and the errMsg value randCodeError is
                // shown as a wrong-code message; any other errMsg is shown as sent.
                if (serverResponseResult.data == null)
                {
                    reason = string.Empty;
                }
                else if (serverResponseResult.data.errMsg == "randCodeError")
                {
                    reason = "验证码错误";
                }
                else
                {
                    reason = serverResponseResult.data.errMsg;
                }
                this.ScrollMessage(string.Format("确认订单失败,{0}.", reason), this.errorColor);
                this.submit = false;
                this.submitpro = false;
                return;
            }
            this.ScrollMessage("订单确认成功,正在检查订单状态...");
            QueryWaitTimeResult queryWaitTimeResult;
            // Polls the queue every 500 ms while the reported waitTime is positive; a null result
            // or a waitTime of 0 or less ends the wait.
            while (true)
            {
                queryWaitTimeResult = TicketHelper.QueryOrderWaitTime(this.token.ShortToken);
                if (queryWaitTimeResult == null || queryWaitTimeResult.waitTime <= 0)
                {
                    break;
                }
                string text = (queryWaitTimeResult.count > 0) ? string.Format("您前面还有{0}个订单要处理,大约需要等待{1}秒.", queryWaitTimeResult.count, queryWaitTimeResult.waitTime) : string.Format("订单正在处理,大概需要等待{0}秒.", queryWaitTimeResult.waitTime);
                this.ScrollMessage(text);
                Thread.Sleep(500);
            }
            string noCompleteData;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Re-queries for an incomplete order with no pause until one appears or 5000 ms have
            // passed; an empty result after that counts as failure.
            do
            {
                noCompleteData = TicketHelper.GetNoCompleteData();
            }
            while (string.IsNullOrWhiteSpace(noCompleteData) && sw.ElapsedMilliseconds <= 5000);
            sw.Stop();
            if (string.IsNullOrWhiteSpace(noCompleteData))
            {
                this.ScrollMessage("出票失败,可能没有足够的票.", this.errorColor);
                this.submit = false;
                this.submitpro = false;
                return;
            }
            this.submit = true;
            this.ScrollMessage(string.Format("恭喜您,订票成功,{0}", noCompleteData), this.warningColor);
            this.ScrollMessage("订票成功,请登录 https://kyfw.12306.cn/otn/login/init 确认.", this.successColor);
            this.ScrollMessage("本次订票结束.");
        }

        /// <summary>
        /// The Windows Forms timer ticks on the UI thread; a tick that arrives while the previous
        /// pass is still running is skipped rather than queued.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (!this.bwStartService.IsBusy)
            {
                this.bwStartService.RunWorkerAsync();
            }
        }

        private void timerClock_Tick(object sender, EventArgs e)
        {
            // Hours 23 through 6 form one window and hours 7 through 22 the other. btnStart is
            // disabled while booking runs: then the first window clicks Stop, and otherwise the
            // second refreshes the login code image and clicks Start.
            int hour = DateTime.Now.Hour;
            if ((hour >= 23) || ((hour >= 0) && (hour < 7)))
            {
                if (btnStart.Enabled == true)
                {
                    return;
                }
                this.btnStop.PerformClick();
            }
            else
            {
                if (btnStart.Enabled == false)
                {
                    return;
                }
                this.pbRandCodeImage_Click(sender, e);
                this.btnStart.PerformClick();
            }
        }

        /// <summary>
        /// Runs once at load: network check, then the station list from the service, then the seat
        /// resource. Any exception is logged and ends initialisation early.
        /// </summary>
        private void bwInit_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                string message = "正在初始化程序,请稍候...";
                this.ScrollMessage(message);
                this.CheckNetStatus();
                this.LoadStations();
                this.LoadSeats();
                stopwatch.Stop();
                message = string.Format("程序初始化完成,耗时{0}毫秒.", stopwatch.ElapsedMilliseconds);
                this.ScrollMessage(message);
            }
            catch (Exception ex)
            {
                this.ScrollMessage(ex.Message, this.errorColor);
            }
        }

        /// <summary>
        /// The first login code image is fetched only after initialisation ends, whether it
        /// succeeded or not.
        /// </summary>
        private void bwInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!this.bwGetRandCodeImage.IsBusy)
            {
                this.bwGetRandCodeImage.RunWorkerAsync();
            }
        }

        private void bwGetRandCodeImage_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.txtRandCode.Text = string.Empty;

                // A loading image is shown while the download runs and then replaced by the
                // fetched code image.
                this.pbRandCodeImage.Image = Resources.myloading;
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                string message = "正在获取验证码图片...";
                this.ScrollMessage(message);
                this.pbRandCodeImage.Image = RandCodeHelper.GetRandCodeImage(Context.LoginRandCodeUrl);
                stopwatch.Stop();
                message = string.Format("成功获取验证码图片,耗时{0}毫秒.", stopwatch.ElapsedMilliseconds);
                this.ScrollMessage(message);
            }
            catch (Exception ex)
            {
                this.ScrollMessage(ex.Message, this.errorColor);
            }
        }

        private void bwGetRandCodeImage_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clears again after the fetch, so any code typed during the download is discarded.
            this.txtRandCode.Clear();
        }

        /// <summary>
        /// Continues to bwRandCodeString only when isUULogin is true.
        /// </summary>
        private void bwUULogin_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!this.isUULogin)
            {
                return;
            }
            if (!this.bwRandCodeString.IsBusy)
            {
                this.bwRandCodeString.RunWorkerAsync();
            }
        }

        private void bwRandCodeString_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void bwRandCodeString_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Putting a four-character code in txtRandCode fires its TextChanged handler, which
            // starts the login.
            this.txtRandCode.Text = this.loginRandCode;
        }

        private void bwCheckRandCode_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this.txtRandCode.Text))
                {
                    this.ScrollMessage("请输入验证码.");
                    this.txtRandCode.Focus();
                }
                else
                {
                    Stopwatch stopwatch = new Stopwatch();
                    stopwatch.Start();
                    string message = "正在检查验证码...";
                    this.ScrollMessage(message);
                    // The outcome is stored in isCheckRandCodePass; the completion handler reads
                    // it to decide whether the login runs.
                    this.isCheckRandCodePass = RandCodeHelper.CheckRandCode(this.loginRandCode, string.Empty);
                    Color color;
                    if (this.isCheckRandCodePass)
                    {
                        color = this.defaultColor;
                    }
                    else
                    {
                        color = this.errorColor;
                    }
                    stopwatch.Stop();
                    message = string.Format("验证结果:{0},耗时{1}毫秒.", (this.isCheckRandCodePass ? "验证码正确" : "验证码错误"), stopwatch.ElapsedMilliseconds);
                    this.ScrollMessage(message, color);
                }
            }
            catch (Exception ex)
            {
                this.ScrollMessage(ex.Message, this.errorColor);
            }
        }

        private void bwCheckRandCode_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!this.isCheckRandCodePass)
            {
                return;
            }
            if (!this.bwLogin12306.IsBusy)
            {
                this.bwLogin12306.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Validates the fields again on the worker. It fetches a secret value that must contain a
        /// ':', and passes its two halves to the login together with the same HttpClient. On
        /// success it reads the real name and loads saved passengers. A value without ':' makes
        /// svalues[1] throw, and the catch below logs it.
        /// </summary>
        private void bwLogin12306_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (this.CheckLoginInput())
                {
                    Stopwatch stopwatch = new Stopwatch();
                    stopwatch.Start();
                    string message = "正在登录到12306服务...";
                    this.ScrollMessage(message);
                    string validateMessagesShowId = string.Empty;
                    var client = new HttpClient();
                    var sValue = ticketService.GetSecretValue(Context.LoginReferer, ref client);
                    var svalues = sValue.Split(':');
                    this.isLogin = LoginHelper.Login(svalues[0], svalues[1], this.txtUserName.Text.Trim(), this.txtPassword.Text.Trim(), this.loginRandCode, ref validateMessagesShowId, client);
                    // The typed user name is stored even when the login fails.
                    Context.UserName = this.txtUserName.Text.Trim();
                    if (this.isLogin)
                    {
                        Context.RealName = ticketService.GetUserName();
                        stopwatch.Stop();
                        message = string.Format("帐号[{0}]登录12306服务成功,耗时{1}毫秒.", Context.UserName, stopwatch.ElapsedMilliseconds);
                        this.ScrollMessage(message);
                        message = "正在加载常用联系人...";
                        stopwatch.Restart();
                        this.ScrollMessage(message);
                        this.BindPassengers();
                        stopwatch.Stop();
                        message = string.Format("成功加载{0}个常用联系人,耗时{1}毫秒.", Context.Passengers.Count, stopwatch.ElapsedMilliseconds);
                        this.ScrollMessage(message);
                    }
                    else
                    {
                        stopwatch.Stop();
                        message = string.Format("帐号[{0}]登录12306服务失败,{1},耗时{2}毫秒.", Context.UserName, validateMessagesShowId, stopwatch.ElapsedMilliseconds);
                        this.ScrollMessage(message, this.errorColor);
                        this.ScrollMessage("点击验证码图片，以重新获取验证码", this.warningColor);
                    }
                }
            }
            catch (Exception ex)
            {
                this.ScrollMessage(ex.Message, this.errorColor);
            }
        }

        /// <summary>
        /// Runs after both success and failure, so the status bar and tray text show whatever
        /// Context.RealName currently holds.
        /// </summary>
        private void bwLogin12306_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string text = string.Format("当前登录用户:[{0}]{1}{2}飞鸿火车票正在后台运行...", Context.UserName, Context.RealName, Environment.NewLine);
            this.lblUser.Text = Context.RealName;
            this.notifyIcon.BalloonTipText = text;
            this.notifyIcon.Text = text;
        }

        private void bwStartService_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Overwrites submit with the pass result; an exception is logged and leaves submit
                // as it was.
                this.submit = this.AutoSubmit();
            }
            catch (Exception ex)
            {
                this.ScrollMessage(ex.Message, this.errorColor);
            }
        }

        /// <summary>
        /// Hides and resets the order code panel after every pass. On success it stops booking,
        /// brings the form forward and queues SendMail to run on the UI thread after this handler
        /// returns.
        /// </summary>
        private void bwStartService_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.txtOrderRandCodeString.Text = string.Empty;
            this.SetOrderRandCodeImage(null);
            this.pnlRandCode.Visible = false;
            if (!this.submit)
            {
                return;
            }
            this.btnStop.PerformClick();
            this.Show();
            this.Activate();
            this.BeginInvoke(new MethodInvoker(this.SendMail));
        }

        private void bwConfirmOrder_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.ConfirmOrder();
            }
            catch (Exception ex)
            {
                this.ScrollMessage(ex.Message, this.errorColor);
            }
        }

        /// <summary>
        /// Clearing the box after each attempt lets the user type a new code; the empty text does
        /// not start another confirmation.
        /// </summary>
        private void bwConfirmOrder_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.txtOrderRandCodeString.Text = string.Empty;
            this.SetOrderRandCodeImage(Resources.myloading);
        }

        /// <summary>
        /// Rebuilds the label as the checked names joined by spaces, with a trailing space, and
        /// switches the heading between its 'choose' and 'chosen' texts depending on whether any
        /// name was added.
        /// </summary>
        private void clbPassenger_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<PassengerDTOs> checkPassenger =
                this.clbPassenger.CheckedItems.Cast<PassengerDTOs>().ToList();
            labelPassenger.Text = "";
            for (int i = 0; i < checkPassenger.Count; i++)
            {
                labelPassenger.Text += checkPassenger[i].passenger_name;
                labelPassenger.Text += " ";
            }
            if (labelPassenger.Text == "")
            {
                label7.Text = "请选择乘客";
            }
            else
            {
                label7.Text = "已选择乘客";
            }

        }

        /// <summary>
        /// Same as the passenger summary, using each checked seat's Text.
        /// </summary>
        private void clbSeat_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<Seat> checkSeat =
                            this.clbSeat.CheckedItems.Cast<Seat>().ToList();
            labelSeat.Text = "";
            for (int i = 0; i < checkSeat.Count; i++)
            {
                labelSeat.Text += checkSeat[i].Text;
                labelSeat.Text += " ";
            }
            if (labelSeat.Text == "")
            {
                label9.Text = "请选择席别";
            }
            else
            {
                label9.Text = "已选择席别";
            }
        }

        private void textboxClear_Click(object sender, EventArgs e)
        {
            this.txtOut.Clear();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link target is set in code just before it is opened through the shell.
            this.linkLabel1.Links[0].LinkData = "http://weibo.com/feihongtech";
            System.Diagnostics.Process.Start("xdg-open", e.Link.LinkData.ToString());
        }

        private string GetAssemblyPath()
        {
            string codeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            codeBase = codeBase.Substring(8, codeBase.Length - 8);
            string[] parts = codeBase.Split('/');
            string path = "";
            for (int i = 0; i < parts.Length - 1; i++)
            {
                path += parts[i];
                path += "/";
            }
            return path;
        }
    }
}
