using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Scheduler.Tests
{
    public class SchedulerModelTests
    {
        /// <summary>
        /// Resources for edition 3 are loaded once for the class, before any test builds a
        /// Scheduler.
        /// </summary>
        static SchedulerModelTests() { obrovex.ResourceDictionary.Resources.LoadResources(3); }

        static string NewDataFolder()
        {
            // A fresh GUID folder per call, so no test sees another test's schedule file.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "IBCOMMON"));
            return dir;
        }

        /// <summary>
        /// Moves the local clock to the given hour through the time zone, clear of a minute's end,
        /// and returns the local time.
        /// </summary>
        static DateTime LocalClock(int hour)
        {
            while (DateTime.UtcNow.Second >= 55) Thread.Sleep(1000);
            // Hours the zone sits behind UTC. C# % keeps the dividend's sign, so 24 is added
            // before the second %. For example, UTC 02 and hour 23 give (-21 + 24) % 24 = 3.
            int west = ((DateTime.UtcNow.Hour - hour) % 24 + 24) % 24;
            // Etc/GMT zones reach only 12 hours west, so a larger offset is taken as an eastern
            // one.
            if (west > 12) west -= 24;
            // Etc/GMT signs are inverted: Etc/GMT+3 is three hours behind UTC, so at UTC 02 the
            // local hour is 23.
            Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (west < 0 ? "-" : "+") + Math.Abs(west));
            // Without clearing the cache, DateTime.Now keeps the zone it read before TZ changed.
            TimeZoneInfo.ClearCachedData();
            return DateTime.Now;
        }

        [Fact]
        public void SchBuildDateGivesTheNextRunOfEachMode()
        {
            // Sch_Build_Date returns text that is parsed here, so the culture fixes the day and
            // month order.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            var s = new ScheduleForm.Model.Scheduler(NewDataFolder());
            Func<string, DateTime, DateTime, DateTime> next = (mode, day, time) => DateTime.Parse(s.Sch_Build_Date(mode, day, time));
            try
            {
                // Before 10:00, a monthly start already past moves one month on; one still ahead stays.
                DateTime now = LocalClock(8), today = now.Date;
                // At 08:xx, 00:30 today is already past.
                Assert.Equal(today.AddMonths(1).AddMinutes(30), next("Monthly", today, today.AddMinutes(30)));
                Assert.Equal(today.AddHours(23), next("Monthly", today, today.AddHours(23)));

                // Day digits (1 = Sunday): today while its minute has not passed, else the next listed day.
                DateTime thisMinute = today.AddHours(now.Hour).AddMinutes(now.Minute);
                // The clock was moved away from a minute's end, so this minute is still current
                // when the call runs.
                Assert.Equal(thisMinute, next("1234567", today, thisMinute));
                Assert.Equal(today.AddDays(1).AddMinutes(30), next("1,2,3,4,5,6,7", today, today.AddMinutes(30)));
                // DayOfWeek counts Sunday as 0 and the digits count it as 1. A Wednesday gives
                // "4".
                string inThreeDays = ((int)today.AddDays(3).DayOfWeek + 1).ToString();
                Assert.Equal(today.AddDays(3).AddMinutes(30), next(inThreeDays, today, today.AddMinutes(30)));
                // Immediate is close to now, so only a window of a few seconds can be asserted.
                Assert.InRange(next("Immediate", today, today), now.AddSeconds(-1), now.AddSeconds(5));

                // Hourly: later today keeps the time; past it, an hour from now, into tomorrow at 23:xx.
                Assert.Equal(today.AddHours(23), next("Hourly", today, today.AddHours(23)));
                // At 23:xx, midnight today has passed, so the next run is about an hour on, past
                // midnight.
                now = LocalClock(23);
                Assert.InRange(next("Hourly", now, now.Date), now.AddMinutes(59), now.AddMinutes(61));

                // Before 06:mm the recommended time is never in the past.
                now = LocalClock(3);
                for (int i = 0; i < 40; i++)
                    Assert.True(s.RecommendedTimeDefault() >= now);
            }
            finally
            {
                // Restores the machine's zone for the tests that run later in this process.
                Environment.SetEnvironmentVariable("TZ", null);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Theory]
        [InlineData(null, 1)]
        [InlineData("4,1,2", 3)]
        [InlineData("1,2,3", 4)]
        [InlineData("1,x", 0)]
        public void GetNewSchRecordNoTakesTheLowestFreeNumber(string numbers, int expected)
        {
            string dir = NewDataFolder();
            if (numbers != null)
            {
                // The file starts with a "0" line, then one UTF-16 record per line whose fields
                // are split by "\b\b".
                string text = "0";
                foreach (string n in numbers.Split(','))
                    text += "\r\n" + n + "\b\bDefault BackupSet\b\b12-13-2026 23:45:00";
                File.WriteAllText(Path.Combine(dir, "IBCOMMON", "scheduleData.txt"), text, Encoding.Unicode);
            }
            // No file gives 1. With "4,1,2" the lowest gap is 3. A number that does not parse
            // gives 0.
            Assert.Equal(expected, new ScheduleForm.Model.Scheduler(dir).GetNewSchRecordNo());
        }

        /// <summary>
        /// Addresses may be split by ';' or ', ', and a trailing ';' leaves an empty entry that
        /// fails.
        /// </summary>
        [Theory]
        [InlineData("a@b.com;c@d.com, e@f.org", true)]
        [InlineData("a@b.com;", false)]
        [InlineData("a..b@c.com", false)]
        public void ValidateMailidNeedsEveryAddressValid(string text, bool valid)
        {
            Assert.Equal(valid, new ScheduleForm.Model.Scheduler("").ValidateMailid(text));
        }
    }

    public class SchControlTests
    {
        static SchControlTests() { obrovex.ResourceDictionary.Resources.LoadResources(3); }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails here with
        /// NullReferenceException.
        /// </summary>
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// Calls the protected On* handler whose parameter type matches e exactly. DoEvents then
        /// runs the queued messages before anything is asserted.
        /// </summary>
        static void Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
            Application.DoEvents();
        }

        [Fact]
        public void AddEditAndDeleteInTheManageAllJobsList()
        {
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), common = Path.Combine(dir, "IBCOMMON");
            Directory.CreateDirectory(common);
            File.WriteAllText(Path.Combine(common, "BriveDor.ini"), "[BRIVEDOR]\r\nCUTOFFTIME=8:00:00 PM\r\ndesktopnotify=0\r\n");
            // Bob's record 1 ends with owner "bob" and days "1234567". It must survive alice's
            // edits unchanged.
            string bob = "1\b\bDefault BackupSet\b\b12-14-2026 23:45:00\b\b12-13-2026 10:00:00\b\bMy BriveDor/\b\b3\b\b\b\b0\b\b\b\b\b\b\b\b\b\b0\b\b1\b\b0\b\b202612142345\b\bbob\b\b1\b\b0\b\b1234567";
            string file = Path.Combine(common, "scheduleData.txt");
            File.WriteAllText(file, "0\r\n" + bob, Encoding.Unicode);
            var util = new obrovex.Util(dir + "\\", "");
            Func<string, string, string, string> ini = (folder, name, key) => { string v = ""; util.ReadUserProfile(folder, name, "BRIVEDOR", key, ref v); return v; };
            Func<string> records = () => File.ReadAllText(file, Encoding.Unicode);

            var form = new Form();
            var sc = new SchedulerControl.SchControl { ShowSchListview = true };
            form.Controls.Add(sc);
            form.Show();
            sc.SetUserDetails("alice", dir + "\\", Application.StartupPath + "\\");
            sc.ReadSchData(false, true);
            // Loading the stored cut-off must not save the other settings before they are read.
            Assert.Equal("0", ini(common, "BriveDor.ini", "desktopnotify"));

            var chkDaily = (CheckBox)Field(sc, "chkDaily");
            Raise(chkDaily, "OnClick", EventArgs.Empty);
            Raise(chkDaily, "OnClick", EventArgs.Empty);
            Assert.EndsWith("\b\balice\b\b1\b\b0\b\b1234567", records());
            // The new record takes number 2 after bob's, and the existing lines are kept verbatim.
            Assert.StartsWith("0" + Environment.NewLine + bob + Environment.NewLine + "2\b\b", records());

            // The first change of the start time is saved.
            var picker = (DateTimePicker)Field(sc, "DTPicker");
            picker.Value = picker.Value.Date.AddHours(21).AddMinutes(30);
            Raise(picker, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Contains(" 21:30:00\b\b", records().Split('\n')[2]);

            // Deleting another user's row drops that record and flags that user only.
            sc.Sch_list_lv.Items.Clear();
            // The list view is rebuilt from the file, so it holds the records saved above.
            sc.ReadSchData(false, true);
            // Row order is not fixed, so bob's row is picked by its user column.
            ListViewItem row = sc.Sch_list_lv.Items[0].SubItems[2].Text == "bob" ? sc.Sch_list_lv.Items[0] : sc.Sch_list_lv.Items[1];
            row.Selected = true;
            Raise(sc.Sch_list_lv, "OnClick", EventArgs.Empty);
            ((ToolStripMenuItem)Field(sc, "mnu_Delete")).PerformClick();
            Application.DoEvents();
            Assert.DoesNotContain("bob", records());
            Assert.Contains("alice", records());
            Assert.Equal("1", ini(Path.Combine(common, "bob"), "BriveDorServer.ini", "NoSchedule"));
            Assert.Equal("0", ini(Path.Combine(common, "alice"), "BriveDorServer.ini", "NoSchedule"));
            form.Dispose();

            // The main window's schedule tab reads the edited schedule back.
            var tab = new SchedulerControl.SchControl();
            tab.SetUserDetails("alice", dir + "\\", Application.StartupPath + "\\");
            // 21 × 60 + 30 = 1290 minutes, the 21:30 set through the picker.
            Assert.Equal(21 * 60 + 30, (int)DateTime.Parse(tab.GetNextScheduleTime(false)).TimeOfDay.TotalMinutes);
        }
    }
}
