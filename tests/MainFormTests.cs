/*
 * Drives MainForm end to end against the TicketServiceStub process, reaching its private controls
 * by reflection. The stub is started once per fixture, and its standard output lines are collected
 * into a shared list. Tests read the login and order codes the stub prints and poll the form's log
 * pane with WaitFor while pumping the message loop. Modal dialogs are driven by Windows Forms
 * timers that tick inside their loops. Each test calls Open first to get a fresh form, and
 * CloseForm disposes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Galrinia.Train.Controls.Editors;
using Galrinia.Train.Data;
using Galrinia.Train.Service;
using Galrinia.Train.UI;
using NUnit.Framework;
using Timer = System.Windows.Forms.Timer;

namespace Galrinia.Train.Tests
{
    /// <summary>
    /// The program's jobs through MainForm, against the stand-in service that the fixture starts
    /// (the tests' App.config points the program at it). Links go to an xdg-open of the tests'
    /// own, which writes down what it is given.
    /// </summary>
    [TestFixture]
    public class MainFormTests
    {
        /// <summary>
        /// Three levels up from the test assembly's base directory; the stub and program
        /// executables are found relative to this.
        /// </summary>
        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../.."));
        /// <summary>
        /// A new directory per fixture instance, named with a GUID in "N" format, so runs never
        /// share the opened file or the mail folder.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "galrinia-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Written on the stub's output-reader thread and read on the test thread, so every access
        /// locks it.
        /// </summary>
        private readonly List<string> service = new List<string>();
        /// <summary>
        /// Null between tests; set by Open and cleared by CloseForm.
        /// </summary>
        private Process stub;
        private MainForm form;

        [TestFixtureSetUp]
        public void StartService()
        {
            Directory.CreateDirectory(work);
            // The script appends its first argument as a line to a file named opened beside
            // itself, which is what Opened reads.
            File.WriteAllText(Path.Combine(work, "xdg-open"), "#!/bin/sh\necho \"$1\" >> \"$(dirname \"$0\")/opened\"\n");
            // Waiting for chmod ensures the script is executable before any test can launch it.
            Process.Start("chmod", "+x " + Path.Combine(work, "xdg-open")).WaitForExit();
            // Putting work first on PATH makes this script the xdg-open that is found, for this
            // process and for children it starts later.
            Environment.SetEnvironmentVariable("PATH", work + ":" + Environment.GetEnvironmentVariable("PATH"));
            // The stub gets a base URL, a number and the mail directory under work;
            // UseShellExecute must be false for its output to be redirected.
            stub = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" http://127.0.0.1:18306/ 18325 \"{1}\"",
                Path.Combine(Root, "stubs/TicketServiceStub/bin/Debug/TicketServiceStub.exe"), Path.Combine(work, "mail"))) { UseShellExecute = false, RedirectStandardOutput = true });
            // e.Data is null at the end of the stream; storing an empty string keeps StartsWith
            // and Contains queries from throwing.
            stub.OutputDataReceived += (sender, e) => { lock (service) { service.Add(e.Data ?? string.Empty); } };
            // Reading starts only after the handler is attached, so no line is missed.
            stub.BeginOutputReadLine();
            // form is still null here, so a timeout message carries no log.
            WaitFor(() => Service.Any(line => line.StartsWith("Ticket service on")), "the stand-in");
        }

        [TestFixtureTearDown]
        public void StopService()
        {
            // Directory.Delete is recursive, so it also removes the mail files and the opened
            // record.
            stub.Kill();
            Directory.Delete(work, true);
        }

        [TearDown]
        public void CloseForm()
        {
            // Guards tests that fail before Open assigns a form.
            if (form != null)
            {
                form.Dispose();
                form = null;
            }
        }

        private string[] Service
        {
            // ToArray returns a snapshot taken under the lock, so LINQ queries can run over it
            // while the reader thread keeps appending.
            get { lock (service) { return service.ToArray(); } }
        }

        private string Log
        {
            // Read afresh through reflection on every call, so polling sees the current text.
            get { return Get<ColorTextBox>("txtOut").Text; }
        }

        /// <summary>
        /// The last code that the stand-in issued for rand (sjrand: login, randp: order).
        /// </summary>
        private string Code(string rand)
        {
            // For a line "code ABCD for randp x", Split(' ') gives
            // ["code","ABCD","for","randp","x"] and [1] is ABCD. The spaces around rand mean
            // sjrand never matches a randp line. Last throws if no line has been printed yet.
            return Service.Last(line => line.StartsWith("code ") && line.Contains(" for " + rand + " ")).Split(' ')[1];
        }

        private int Count(string text)
        {
            // Counts lines, not occurrences, which is how tests wait for the second fetch of a
            // code.
            return Log.Split('\n').Count(line => line.Contains(text));
        }

        private string Opened()
        {
            string file = Path.Combine(work, "opened");
            // Empty until something has been opened, so Contains checks keep polling.
            return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
        }

        /// <summary>
        /// Whether the window is on the screen, as X sees it.
        /// </summary>
        private bool OnScreen()
        {
            // The window handle is passed as a decimal id; output is read to the end before
            // WaitForExit so a full pipe cannot stall xwininfo.
            Process info = Process.Start(new ProcessStartInfo("xwininfo", "-id " + form.Handle) { UseShellExecute = false, RedirectStandardOutput = true });
            string state = info.StandardOutput.ReadToEnd();
            info.WaitForExit();
            return state.Contains("IsViewable");
        }

        /// <summary>
        /// Polls every 20 ms and fails after 30 seconds, appending the log when a form exists.
        /// </summary>
        private void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 30000)
                {
                    Assert.Fail("Waited in vain for {0}.{1}", what, form == null ? string.Empty : "\n" + Log);
                }
                // The form lives on the test thread, so without DoEvents its timers, callbacks and
                // event handlers would never run and no condition could change.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name; a name with no such field makes GetField
            // return null and the call throw.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private T Get<T>(string name)
        {
            return Field<T>(form, name);
        }

        private static void Raise(object target, string method, EventArgs e)
        {
            // Looks the method up by name and e's exact runtime type, so the arguments' type picks
            // the overload. Invoking the protected On methods raises the control's event as a user
            // action would.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null)
                .Invoke(target, new object[] { e });
        }

        private static void ClickLink(LinkLabel link)
        {
            // Uses the label's first link only.
            Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
        }

        /// <summary>
        /// Answers every message box with result while it runs.
        /// </summary>
        private static Timer Answer(DialogResult result)
        {
            // Matched by type name because the box's form type is not reachable from here.
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += delegate
            {
                // ToList copies OpenForms first, because setting DialogResult closes a modal box
                // and changes that collection.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    box.DialogResult = result;
                }
            };
            answer.Start();
            // The caller's using disposes the timer, which bounds when boxes get answered.
            return answer;
        }

        private void Open()
        {
            // A session of its own for each form.
            foreach (Cookie cookie in Context.Cookies.GetCookies(new Uri(Context.ServerUrl)))
            {
                // Context's cookie container outlives each form, so without expiring them a new
                // form would reuse the previous test's session.
                cookie.Expired = true;
            }
            // The argument the program expects; StartWithoutTheMarkerShowsANoticeAndExits starts
            // the executable without it.
            form = new MainForm(new[] { "leocatplugin" });
            form.Show();
            // Once this line is logged, Code("sjrand") finds this form's code.
            WaitFor(() => Log.Contains("成功获取验证码图片"), "the login code");
        }

        private void TypeLogin(string user, string password, string code)
        {
            Get<TextBox>("txtUserName").Text = user;
            Get<TextBox>("txtPassword").Text = password;
            // The fourth character of the code starts the login.
            Get<TextBox>("txtRandCode").Text = code;
        }

        private void LogIn(string user, string password)
        {
            // Always uses the most recent code, so a login after a refetch still matches.
            TypeLogin(user, password, Code("sjrand"));
            WaitFor(() => Log.Contains("常用联系人,耗时"), "the passengers");
        }

        private void Tick(string list, int index)
        {
            CheckedListBox box = Get<CheckedListBox>(list);
            // SetItemChecked does not raise SelectedIndexChanged. The summaries are asserted
            // straight after, so that handler is invoked directly.
            box.SetItemChecked(index, !box.GetItemChecked(index));
            Raise(box, "OnSelectedIndexChanged", EventArgs.Empty);
        }

        /// <summary>
        /// Searches tomorrow's trains in the 添加车次 dialog and adds the ticked ones.
        /// </summary>
        private void AddTrains(string from, string to, params int[] ticks)
        {
            // The dialog is modal, so ClickLink blocks until it closes. This timer ticks inside
            // that modal loop to find and fill the dialog.
            using (Timer driver = new Timer { Interval = 100 })
            {
                driver.Tick += delegate
                {
                    TrainSearchForm search = Application.OpenForms.OfType<TrainSearchForm>().FirstOrDefault();
                    if (search == null)
                    {
                        return;
                    }
                    // Stopped first so later ticks cannot drive the dialog a second time.
                    driver.Stop();
                    Field<ComboBox>(search, "cbFrom").SelectedValue = from;
                    Field<ComboBox>(search, "cbTo").SelectedValue = to;
                    Field<DateTimePicker>(search, "dtpDate").Value = DateTime.Today.AddDays(1);
                    // The ticks that follow rely on clbTrains being filled when PerformClick
                    // returns.
                    Field<Button>(search, "btnQuery").PerformClick();
                    foreach (int index in ticks)
                    {
                        Field<CheckedListBox>(search, "clbTrains").SetItemChecked(index, true);
                    }
                    // ClickLink returns only after this click ends the dialog; the using then
                    // disposes the timer.
                    Field<Button>(search, "btnAdd").PerformClick();
                };
                driver.Start();
                ClickLink(Get<LinkLabel>("lnkAddTrain"));
            }
        }

        [Test]
        public void StartShowsTheTitleStationsSeatsBookingDatesAndALoginCode()
        {
            Open();
            Assert.AreEqual(Context.SystemName, form.Text);
            StringAssert.StartsWith("正在初始化程序,请稍候...\n正在检测网络环境...\n", Log);
            StringAssert.Contains("程序初始化完成", Log);
            Assert.AreEqual("北京南", Context.Stations.Single(station => station.Code == "VNP").Name);
            CollectionAssert.AreEqual(new[] { "商务座", "一等座", "二等座", "软卧", "硬卧", "硬座", "无座" },
                Get<CheckedListBox>("clbSeat").Items.Cast<Seat>().Select(seat => seat.Text));
            // The date Context.BeforeDay days ahead, followed by its lunar date.
            StringAssert.Contains(DateTime.Now.AddDays(Context.BeforeDay).ToString("yyyy年MM月dd日") + "(阴历", Get<ToolStripStatusLabel>("lblStatusText").Text);
            Assert.IsNotNull(Code("sjrand"));
        }

        [Test]
        public void StartWithoutTheMarkerShowsANoticeAndExits()
        {
            // Started without the marker argument.
            Process program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Root, "GalriniaTrainUI/bin/Debug/GalriniaTrainUI.exe") + "\"") { UseShellExecute = false });
            // xdotool waits for a window titled exactly OK and presses Return on it; both waits
            // are capped at 20 seconds.
            Process.Start("xdotool", "search --sync --name ^OK$ windowfocus --sync key Return").WaitForExit(20000);
            Assert.IsTrue(program.WaitForExit(20000));
            Assert.AreEqual(0, program.ExitCode);
        }

        [Test]
        public void ClickingTheCodeImageFetchesANewCode()
        {
            Open();
            string code = Code("sjrand");
            Raise(Get<PictureBox>("pbRandCodeImage"), "OnClick", EventArgs.Empty);
            WaitFor(() => Count("成功获取验证码图片") == 2, "a second code");
            // The newest printed code differs from the first.
            Assert.AreNotEqual(code, Code("sjrand"));
        }

        [Test]
        public void LogInWarnsOnEmptyFieldsReportsAWrongCodeOrPasswordThenListsThePassengers()
        {
            Open();
            // The empty-field warnings are logged synchronously, so no wait is needed.
            Get<Button>("btnLogin").PerformClick();
            StringAssert.Contains("请输入12306帐号登录名.", Log);
            // Four code characters start the login attempt, which stops at the empty password.
            TypeLogin("zhangsan", "", "0000");
            StringAssert.Contains("请输入12306帐号密码.", Log);
            // 0 and 1 are never in a code.
            TypeLogin("zhangsan", "zs123456", "1111");
            WaitFor(() => Log.Contains("验证结果:验证码错误"), "the wrong code");
            TypeLogin("zhangsan", "wrong", Code("sjrand"));
            WaitFor(() => Log.Contains("帐号[zhangsan]登录12306服务失败,密码输入错误"), "the wrong password");
            // A fresh code is fetched before the final login, so the count reaches two.
            Raise(Get<PictureBox>("pbRandCodeImage"), "OnClick", EventArgs.Empty);
            WaitFor(() => Count("成功获取验证码图片") == 2, "a new code");
            LogIn("zhangsan", "zs123456");
            WaitFor(() => Get<ToolStripStatusLabel>("lblUser").Text == "张三", "the real name");
            StringAssert.Contains("[zhangsan]张三", Get<NotifyIcon>("notifyIcon").Text);
            CheckedListBox passengers = Get<CheckedListBox>("clbPassenger");
            // Items[2] is the third passenger; its text joins name, document type, number and
            // phone with tabs.
            Assert.AreEqual("王强\t港澳通行证\tH12345678\t13800000003", passengers.GetItemText(passengers.Items[2]));
        }

        [Test]
        public void TickingPassengersAndSeatsUpdatesTheirSummaries()
        {
            Open();
            LogIn("zhangsan", "zs123456");
            Tick("clbPassenger", 0);
            Tick("clbPassenger", 2);
            Tick("clbSeat", 1);
            Assert.AreEqual("已选择乘客", Get<Label>("label7").Text);
            // Each ticked name is followed by a space, in list order.
            Assert.AreEqual("张三 王强 ", Get<Label>("labelPassenger").Text);
            Assert.AreEqual("已选择席别", Get<Label>("label9").Text);
            Assert.AreEqual("一等座 ", Get<Label>("labelSeat").Text);
            Tick("clbSeat", 1);
            // Unticking the only seat brings back the prompt and empties the summary.
            Assert.AreEqual("请选择席别", Get<Label>("label9").Text);
            Assert.AreEqual(string.Empty, Get<Label>("labelSeat").Text);
        }

        [Test]
        public void AddTrainsListsTheTickedTrainsAllTickedWithTheirDate()
        {
            Open();
            LogIn("zhangsan", "zs123456");
            // Search results 0 and 2 are added, so result 2 appears here as item 1.
            AddTrains("VNP", "AOH", 0, 2);
            CheckedListBox trains = Get<CheckedListBox>("clbTrain");
            Assert.AreEqual(2, trains.CheckedItems.Count);
            Assert.AreEqual("G1\t北京南(09:00)\t→\t上海虹桥(13:28)\t\t04:28", trains.GetItemText(trains.Items[0]));
            Assert.AreEqual("G105", ((QueryLeftNewDTOData)trains.Items[1]).queryLeftNewDTO.station_train_code);
            Assert.AreEqual(DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"), Get<Label>("labelDate").Text);
            // Every train is ticked, so inverting unticks both and lnkAll ticks them again.
            ClickLink(Get<LinkLabel>("lnkInvert"));
            Assert.AreEqual(0, trains.CheckedItems.Count);
            ClickLink(Get<LinkLabel>("lnkAll"));
            Assert.AreEqual(2, trains.CheckedItems.Count);
        }

        [Test]
        public void StartWithNothingChosenReportsEveryMissingChoice()
        {
            Open();
            Get<Button>("btnStart").PerformClick();
            // All four missing choices are reported in one run, in this order.
            StringAssert.Contains("请选择乘车日期.请选择乘车人.请选择席别.请选择车次.", Log);
            Assert.IsTrue(Get<Button>("btnStart").Enabled);
        }

        [Test]
        public void BookingRetriesAWrongOrderCodeBooksMailsAndThenMeetsTheUnpaidOrder()
        {
            Open();
            LogIn("lisi", "ls654321");
            Tick("clbPassenger", 0);
            Tick("clbPassenger", 1);
            Tick("clbSeat", 1);
            AddTrains("VNP", "AOH", 1, 2);
            Get<NumericUpDown>("nudTick").Value = 200;
            TextBox orderCode = Get<TextBox>("txtOrderRandCodeString");
            // Any message box raised while booking is answered OK.
            using (Answer(DialogResult.OK))
            {
                Get<Button>("btnStart").PerformClick();
                WaitFor(() => Count("请在30秒内填入提交订单验证码") == 1, "the order code");
                // A code containing 1 always fails, so the run logs the error and asks again.
                orderCode.Text = "1111";
                WaitFor(() => Log.Contains("确认订单失败,验证码错误."), "the wrong order code");
                WaitFor(() => Count("请在30秒内填入提交订单验证码") == 2, "the next pass");
                orderCode.Text = Code("randp");
                // Booking ends when Start is enabled again and the stub has written exactly one
                // mail file.
                WaitFor(() => Get<Button>("btnStart").Enabled && Directory.GetFiles(Path.Combine(work, "mail")).Length == 1, "the booking and its mail");
            }
            StringAssert.Contains("[G101]次[一等座]", Log);
            StringAssert.Contains("恭喜您,订票成功,订单号[", Log);
            // The mail file records the recipient line for the logged-in account.
            StringAssert.Contains("RCPT TO:<lisi@example.com>", File.ReadAllText(Directory.GetFiles(Path.Combine(work, "mail"))[0]));
            // F5 starts again, and the stub refuses because the booked order is unpaid.
            Raise(form, "OnKeyDown", new KeyEventArgs(Keys.F5));
            WaitFor(() => Log.Contains("提交订单请求失败,您还有未处理的订单,请您到 " + Context.InitNoCompleteUrl + " 进行处理."), "the refusal");
            Raise(form, "OnKeyDown", new KeyEventArgs(Keys.F6));
            // By now the log holds two stop lines, and F6 leaves Start enabled and the timer off.
            Assert.AreEqual(2, Count("已停止自动订票."));
            Assert.IsTrue(Get<Button>("btnStart").Enabled);
            Assert.IsFalse(Get<System.Windows.Forms.Timer>("timer").Enabled);
        }

        [Test]
        public void LogPaneColoursItsLinesClearsAndOpensLinks()
        {
            Open();
            Get<Button>("btnLogin").PerformClick();
            ColorTextBox log = Get<ColorTextBox>("txtOut");
            // The warning text is yellow, while the log's first line is white.
            log.Select(log.Text.IndexOf("请输入12306帐号登录名."), 4);
            Assert.AreEqual(Color.Yellow.ToArgb(), log.SelectionColor.ToArgb());
            log.Select(0, 4);
            Assert.AreEqual(Color.White.ToArgb(), log.SelectionColor.ToArgb());
            // Raising the pane's link event hands the URL to the recorded xdg-open.
            Raise(log, "OnLinkClicked", new LinkClickedEventArgs(Context.InitNoCompleteUrl));
            WaitFor(() => Opened().Contains(Context.InitNoCompleteUrl), "the link to open");
            Get<ToolStripMenuItem>("textboxClear").PerformClick();
            Assert.AreEqual(string.Empty, log.Text);
        }

        [Test]
        public void LinkLabelOpensItsAddress()
        {
            Open();
            ClickLink(Get<LinkLabel>("linkLabel1"));
            WaitFor(() => Opened().Contains("http://weibo.com/feihongtech"), "the address to open");
        }

        [Test]
        public void TrayHidesTheMinimisedWindowBringsItBackAndExitsAfterAsking()
        {
            // Only a window manager minimises a window.
            Process windowManager = Process.Start(new ProcessStartInfo("jwm") { UseShellExecute = false, RedirectStandardError = true });
            // try/finally ends the window manager even when an assertion fails.
            try
            {
                Open();
                NotifyIcon tray = Get<NotifyIcon>("notifyIcon");
                Assert.IsTrue(tray.Visible);
                form.WindowState = FormWindowState.Minimized;
                // Requires both the form's own Visible flag and X to agree that the window is
                // gone.
                WaitFor(() => !form.Visible && !OnScreen(), "the window to hide");
                Raise(tray, "OnDoubleClick", EventArgs.Empty);
                WaitFor(() => form.Visible && form.WindowState == FormWindowState.Normal && OnScreen(), "the window to come back");
                using (Answer(DialogResult.No))
                {
                    // The first tray menu item asks before exiting; answering No keeps the form.
                    tray.ContextMenuStrip.Items[0].PerformClick();
                }
                Assert.IsFalse(form.IsDisposed);
                using (Answer(DialogResult.Yes))
                {
                    tray.ContextMenuStrip.Items[0].PerformClick();
                }
                Assert.IsTrue(form.IsDisposed);
            }
            finally
            {
                windowManager.Kill();
            }
        }
    }
}
