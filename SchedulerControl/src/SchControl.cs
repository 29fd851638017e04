using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using obrovex;
using static obrovex.GlobalType;
using BriveDor;
using LorsaRel;
using ScheduleForm_Presenter;

namespace SchedulerControl
{
    /// <summary>
    /// Implements the presenter's IView, and SetUserDetails hands this instance to the
    /// SchedulerPresenter it creates.
    /// </summary>
    public class SchControl : UserControl,ScheduleForm_Presenter.IView
    {
        /// <summary>
        /// Filled in the constructor from the resource dictionary. This one names the per-user
        /// profile file, read and written under the user's own folder.
        /// </summary>
        private string IBWINSERVERINI = "";
        /// <summary>
        /// Names the shared profile file, read and written directly under the IBCOMMON folder, for
        /// settings that are the same for every user.
        /// </summary>
        private string IBWINIDRIVEINI = "";
        /// <summary>
        /// Passed as the third argument of every profile read and write in this control.
        /// </summary>
        private string ELMERAIDRIVE = "";
        /// <summary>
        /// Folder name under the application path that holds the schedule file and the per-user
        /// folders.
        /// </summary>
        private string IBCOMMON = "";
        /// <summary>
        /// Null until SetUserDetails runs. Record numbers, date building, the recommended time,
        /// e-mail validation and the schedule list items all come from it.
        /// </summary>
        private SchedulerPresenter m_SchPresenter;
        /// <summary>
        /// Row index of the last clicked row. mnu_Stop_Click relabels the row at this index.
        /// </summary>
        private int m_SelectedIndex;
        /// <summary>
        /// Row that UpdateSchListView removes and re-inserts. It stays 0 until a row is clicked, so
        /// without a click the top row is the one replaced.
        /// </summary>
        private int SelListIndex;
        /// <summary>
        /// Date string last built by UpdateSchListView, and only that method sets it. Once it is
        /// non-empty, Sch_Filldata stores it instead of rebuilding the date from the pickers.
        /// </summary>
        private string m_NextSch = "";
        /// <summary>
        /// Display text for the next run: "Immediate", "No Event" or a date string, set by the row
        /// builders and DisplayNoSchData.
        /// </summary>
        private string m_NxtSchTime = "";
        /// <summary>
        /// Record being edited. Sch_Filldata fills it from the panel, WriteSchData writes it, and
        /// ReadSchData or DisplaySelectedItem replaces it with a record from the list.
        /// </summary>
        private Scheduledval m_schstruct;
        /// <summary>
        /// Parsed schedule entries in file order, with index 0 standing for the file's first line
        /// rather than a record.
        /// </summary>
        private List<Scheduledval> m_schlist;
        /// <summary>
        /// Set by CreateTempData so the next Sch_Filldata takes a fresh record number. It is
        /// cleared again when ReadSchData finds the user or once the number has been taken.
        /// </summary>
        private bool m_NoUserNameFlag;
        /// <summary>
        /// Mirrors the per-user NoSchedule key. While it is set, Sch_Filldata leaves the record
        /// alone and WriteSchData drops it from the file.
        /// </summary>
        private bool m_NoSchFlag;
        /// <summary>
        /// Holds the application path, exe path and user name given to SetUserDetails. Every path
        /// in this control is built from it.
        /// </summary>
        GlobalOperation m_GlobalOp;
        /// <summary>
        /// Backs ShowSchListview. It is read on Load for layout and afterwards to decide row
        /// status, e-mail clearing and whether NoSchedule is re-read.
        /// </summary>
        private bool _showlistview;
        /// <summary>
        /// Backs BlockUpdateSch. While it is true, UpdateSchListView does nothing at all.
        /// </summary>
        private bool _blockkupdate;
        /// <summary>
        /// True only while LoadPreference runs, so DTPCutoffTime_ValueChanged does not save the
        /// values being loaded back to the profile.
        /// </summary>
        private bool m_LoadFlag;
        private bool bNeedUpdate = true;
        /// <summary>
        /// Shared by every instance and used for every font built in InitializeComponent and
        /// ChkBoxWeeks_CheckedChanged. "Arial" applies only until the first constructor replaces
        /// it.
        /// </summary>
        public static string strFontName = "Arial";
        private string sPrvDtpicVal = null;
        

        #region ------- Constructor --------

        /// <summary>
        /// Builds the controls, sets up the list view and reads the resource keys. No file or
        /// profile is touched until SetUserDetails.
        /// </summary>
        public SchControl()
        {
            // Must be set before InitializeComponent, which builds every font from it. The field
            // is static, so all instances share the last value read.
            strFontName = new obrovex.Util("", "").GetSysFont();
            InitializeComponent();
            // Must follow InitializeComponent, which creates listview_SchControl.
            IntializeListview();
            // Every path built later uses these four values, so they must be read before any save
            // or load.
            IBWINSERVERINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINSERVERINI");
            IBWINIDRIVEINI = obrovex.ResourceDictionary.Resources.GetResource("IBWINIDRIVEINI");
            ELMERAIDRIVE = obrovex.ResourceDictionary.Resources.GetResource("ELMERAIDRIVE");
            IBCOMMON = obrovex.ResourceDictionary.Resources.GetResource("IBCOMMON");
            // Starts with an empty record and an empty list, so GetSchList returns an empty list
            // until ReadSchData or Sch_Filldata fills it.
            m_schstruct = new Scheduledval();
            m_schlist = new List<Scheduledval>();
            m_LoadFlag = true;
            // The flag ends up false, which DTPicker_Update and DTPCutoffTime_ValueChanged both
            // treat as "not loading".
            m_LoadFlag = false;
        }

        /// <summary>
        /// Takes the inner ListView out of the custom ListViewControl and sets it up for single-row
        /// selection. It assumes the inner list already has at least four columns, because indexes
        /// 0 to 3 are set here.
        /// </summary>
        private void IntializeListview()
        {
            // The public Sch_list_lv field is replaced by the inner list, so every later row
            // operation works on the control that is actually shown.
            Sch_list_lv = listview_SchControl.m_ListViewControl;
            // A click on a row leads to DisplaySelectedItem, which loads that user's record into
            // the panel.
            Sch_list_lv.Click += new EventHandler(Sch_list_lv_Click);
            Sch_list_lv.CheckBoxes = false;
            Sch_list_lv.GridLines = true;
            Sch_list_lv.FullRowSelect = true;
            Sch_list_lv.MultiSelect = false;
            listview_SchControl.VersionColumn = true;
            // Columns 0 to 3 hold next run, status, user and days. The click handler, the context
            // menu and both row builders rely on this order.
            Sch_list_lv.Columns[0].Text = "Next Transfer";
            Sch_list_lv.Columns[1].Text = "Status";
            Sch_list_lv.Columns[2].Text = "UserName";
            Sch_list_lv.Columns[3].Text = "Scheduled day(s)";
            // Column 0 is widened to 160 later by SchPanelResize in list layout.
            Sch_list_lv.Columns[0].Width = 60;
            Sch_list_lv.Columns[1].Width = 60;
            Sch_list_lv.Columns[2].Width = 100;
        }

        /// <summary>
        /// Column 1 holds the status and column 2 the user name, as set up in IntializeListview. A
        /// running job disables the edit panels.
        /// </summary>
        void Sch_list_lv_Click(object sender, EventArgs e)
        {
            string sUsername = "";
            ListView lst = sender as ListView;
            try
            {
                // A click on empty space leaves both selection indexes as they were.
                if (lst.SelectedItems.Count > 0)
                {
                    // Both indexes take the clicked row, so a later UpdateSchListView replaces
                    // this row and a Stop relabels it.
                    m_SelectedIndex = SelListIndex = lst.SelectedItems[0].Index;
                    sUsername = lst.SelectedItems[0].SubItems[2].Text;
                    // The status text is the one AddtoListView writes for a running job in list
                    // layout.
                    if (lst.SelectedItems[0].SubItems[1].Text == "In Progress...")
                    {
                        panelSch1.Enabled = panelSch2.Enabled = panelSch3.Enabled = panelSch4.Enabled = false;
                    }
                    else
                    {
                        panelSch1.Enabled = panelSch2.Enabled = panelSch3.Enabled = panelSch4.Enabled = true;
                    }
                    // The record is found by user name, not by row index, because rows are
                    // inserted at the top and so appear in reverse file order.
                    DisplaySelectedItem(sUsername);
                }
            }
            catch (Exception ex)
            {
                Write_Trace("Sch_list_lv_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// Every matching record is loaded into the panel in turn. m_schstruct is left pointing at
        /// the last match, and that is the record the next save writes.
        /// </summary>
        private void DisplaySelectedItem(string sUsername)
        {
            // Index 0 is the file's first line, not a record. If a user has several records, the
            // last one is shown.
            for (int i = 1; i < m_schlist.Count; i++)
            {
                // Exact, case-sensitive comparison with the user-name column text.
                if (m_schlist[i].username == sUsername)
                {
                    m_schstruct = m_schlist[i];
                    Sch_ShowSelectedRecord(m_schstruct);
                }
            }
        }

        #endregion

        #region ------ Properties ------
        /// <summary>
        /// Must be set before the Load event, because SchControl_Load and ArrangeComponents read it
        /// to choose the layout.
        /// </summary>
        public bool ShowSchListview
        {
            get
            {
                return _showlistview;
            }
            set
            {
                _showlistview = value;
            }
        }

        /// <summary>
        /// When true, panel changes no longer rebuild the row or save through UpdateSchListView.
        /// DTPicker_Update still calls Sch_Filldata itself.
        /// </summary>
        public bool BlockUpdateSch
        {
            get
            {
                return _blockkupdate;
            }
            set
            {
                _blockkupdate = value;
            }
        }

        /// <summary>
        /// DTPicker uses the Time format, so only the time of day is shown. The date part still
        /// travels with the value.
        /// </summary>
        public DateTime SchDateTime
        {
            get
            {
                return DTPicker.Value;
            }
            set
            {
                DTPicker.Value = value;
            }
        }

        /// <summary>
        /// SavePreference stores this with ToLongTimeString only while chkCutoffTime is checked.
        /// </summary>
        public DateTime CutoffTime
        {
            get
            {
                return DTPCutoffTime.Value;
            }
            set
            {
                DTPCutoffTime.Value = value;
            }
        }

        /// <summary>
        /// The setter goes through CheckState, which also updates Checked. It does not raise
        /// chkdesktop_Click, so it saves nothing.
        /// </summary>
        public bool DesktopNotify
        {
            get
            {
                return chkdesktop.Checked;
            }
            set
            {
                chkdesktop.CheckState = (value) ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        public bool MissedBackup
        {
            get
            {
                return chkMissedBackup.Checked;
            }
            set
            {
                chkMissedBackup.CheckState = (value) ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        /// <summary>
        /// The text may be the gray example text rather than an address. Other handlers compare
        /// against that exact string.
        /// </summary>
        public string EmailNotification
        {
            get
            {
                return txtEmailNotification.Text;
            }
            set
            {
                txtEmailNotification.Text = value;
            }
        }
        #endregion

        

        // To refer the control from another application
        public void SetUserDetails(string username, string apppath , string exepath)
        {
            // Must run before any handler that uses m_GlobalOp or m_SchPresenter, because
            // SavePreference, LoadPreference and Write_Trace all dereference m_GlobalOp.
            m_GlobalOp = new GlobalOperation(apppath, exepath, username);
            // The presenter gets this control as its view and the application path from the new
            // GlobalOperation.
            m_SchPresenter = new SchedulerPresenter(this, m_GlobalOp.sAppPath);
            // Sets m_NoSchFlag among other settings. ReadSchData, CreateTempData and Sch_Filldata
            // all branch on that flag later.
            LoadPreference();
            SetDefaults();
        }
        
        #region ---- Schedule Panel 1 ----

        /// <summary>
        /// Keeps chkDaily in step with the seven day boxes: it is checked if any day is. Its
        /// caption is " Daily Schedule" when all or none are checked and " Week-Day(s)" for a
        /// subset. Checking a day also turns off Immediate, Hourly and Monthly. Panel_DaysCheckBox
        /// must hold exactly seven check boxes.
        /// </summary>
        private void Days_ChkBox_Clicked(bool IsChecked)
        {
            // i is declared outside the loops because its value after a loop decides the caption.
            int i = 0;
            bool del = false;
            try
            {
                // These scans only ask whether any or all boxes are checked, so the order of the
                // seven children in the panel does not matter.
                for (i = 0; i < 7; i++)
                {
                    if (((CheckBox)(Panel_DaysCheckBox.Controls[i])).Checked)
                        del = true;
                }
                if (del)
                    chkDaily.CheckState = CheckState.Checked;
                else
                    chkDaily.CheckState = CheckState.Unchecked;

                // IsChecked is the new state of the box just clicked. Checking a day forces Daily
                // on and clears the other modes, while unchecking leaves them as they are.
                if (IsChecked)
                {
                    chkDaily.CheckState = CheckState.Checked;
                    chkImmediate.CheckState = CheckState.Unchecked;
                    optHourly.CheckState = CheckState.Unchecked;
                    optMonthly.CheckState = CheckState.Unchecked;
                }
                // First scan: it stops at the first unchecked day.
                for (i = 0; i < 7; i++)
                {
                    if (((CheckBox)(Panel_DaysCheckBox.Controls[i])).Checked == false)
                        break;
                }
                // i reaching 7 means the loop found no unchecked box, so all seven days are
                // checked.
                if (i == 7)
                {
                    chkDaily.Text = " Daily Schedule";
                }
                else
                {
                    // Second scan: it stops at the first checked day. For example, with only Mon
                    // and Fri checked, the first scan stops before 7 and so does this one, which
                    // gives " Week-Day(s)".
                    for (i = 0; i < 7; i++)
                    {
                        if (((CheckBox)(Panel_DaysCheckBox.Controls[i])).Checked == true)
                            break;
                    }
                    if (i == 7)
                    {
                        chkDaily.Text = " Daily Schedule";
                    }
                    else
                        chkDaily.Text = " Week-Day(s)";
                }
                // Rebuilds the row and, through Sch_Filldata at its end, rewrites the schedule
                // file.
                UpdateSchListView();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checking Daily checks all seven days, and unchecking clears them.
        /// </summary>
        private void chkDaily_Click(object sender, EventArgs e)
        {
            try
            {
                // Click is raised after CheckBox has toggled itself, so this is already the new
                // state.
                if ((sender as CheckBox).Checked)
                {
                    foreach (CheckBox c in Panel_DaysCheckBox.Controls)
                    {
                        c.CheckState = CheckState.Checked;
                    }
                }
                else
                {
                    foreach (CheckBox c in Panel_DaysCheckBox.Controls)
                    {
                        c.CheckState = CheckState.Unchecked;
                    }
                }
                // The new state is passed on, so checking Daily also turns off Immediate, Hourly
                // and Monthly.
                Days_ChkBox_Clicked((sender as CheckBox).Checked);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Also fires when code sets CheckState, so every uncheck clears the day boxes.
        /// </summary>
        private void chkDaily_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if ((sender as CheckBox).Checked)
                {
                    // Covers the case where code checks Daily, as Days_ChkBox_Clicked and
                    // Sch_ShowSelectedRecord do, so the start time can be edited again.
                    DTPicker.Enabled = true;
                }
                else
                {
                    foreach (CheckBox c in Panel_DaysCheckBox.Controls)
                    {
                        c.CheckState = CheckState.Unchecked;
                    }
                }
            }
            catch
            {
            }
        }

        private void ChkBox_Weeks_Click(object sender, EventArgs e)
        {      
             // The seven day boxes all share this handler and pass their own new state.
             Days_ChkBox_Clicked((sender as CheckBox).Checked);
        }

        private void chkImmediate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // An immediate run has no start time, so the picker is switched off.
                // DTPicker_Update also ignores a disabled picker.
                if ((sender as System.Windows.Forms.CheckBox).Checked)
                {
                    DTPicker.Enabled = false;
                }
                else
                {
                    DTPicker.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Immediate excludes the other modes. The start time is set to now, so the row and the
        /// record show the current time.
        /// </summary>
        private void chkImmediate_Click(object sender, EventArgs e)
        {
            try
            {
                // Unchecking only rebuilds. If no other mode is set, UpdateSchListView finds an
                // empty date and takes its no-schedule branch.
                if ((sender as System.Windows.Forms.CheckBox).Checked)
                {
                    chkImmediate.CheckState = CheckState.Checked;
                    chkDaily.CheckState = CheckState.Unchecked;
                    optHourly.CheckState = CheckState.Unchecked;
                    optMonthly.CheckState = CheckState.Unchecked;
                    bNeedUpdate = true;
                    // Setting Value from code does not reach DTPicker_Update, which runs only on
                    // mouse-up and key-up.
                    DTPicker.Value = DateTime.Now;
                }
                UpdateSchListView();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks for confirmation because a cut-off may end a running job; answering No resets the
        /// box. The preference is saved in either case.
        /// </summary>
        private void chkCutoffTime_Click(object sender, EventArgs e)
        {
            try
            {
                if ((sender as System.Windows.Forms.CheckBox).Checked)
                {
                    // The warning includes the cut-off time currently in the picker, in short time
                    // format.
                    MessageBoxForm mb = new MessageBoxForm();
                    string msg = "You have set '" + DTPCutoffTime.Value.ToShortTimeString() + "' as the cut-off time for the scheduled backup operation. " +
                                    "This may terminate the scheduled job before it is complete." + Environment.NewLine + Environment.NewLine +
                                    "Do you want to proceed?";
                    mb.SetMessage(msg, "YesNo");
                    DialogResult dr = mb.ShowDialog();
                    // Only Yes enables the cut-off picker. No puts the box back to unchecked.
                    if (dr == DialogResult.Yes)
                    {
                        DTPCutoffTime.Enabled = true;
                    }
                    else
                    {
                        (sender as System.Windows.Forms.CheckBox).CheckState = CheckState.Unchecked;
                    }
                }
                // Runs for Yes, No and unchecking alike, so an unchecked box is stored as
                // CUTOFFTIME "0".
                SavePreference();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wired to CheckStateChanged in InitializeComponent. The body changes nothing.
        /// </summary>
        private void chkCutoffTime_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as System.Windows.Forms.CheckBox).Checked)
            {
               
            }
        }

        /// <summary>
        /// CheckBox raises CheckedChanged before Click, so ChkEmailNotification_CheckedChanged has
        /// already cleared or restored the example text by the time this runs.
        /// </summary>
        private void ChkEmailNotification_Click(object sender, EventArgs e)
        {
            try
            {
                if ((sender as System.Windows.Forms.CheckBox).Checked)
                {
                    optFailure.Enabled = true;
                    optAlways.Enabled = true;
                    // Notify-always becomes the default choice each time the box is checked. Both
                    // option buttons are hidden by InitializeComponent.
                    optAlways.Checked = true;
                    txtEmailNotification.Enabled = true;
                    // After a check, CheckedChanged has already emptied the example text, so this
                    // test passes and the box turns black for typing.
                    if (txtEmailNotification.Text != "Example: test@myworld.com;test@sample.com")
                    {
                        txtEmailNotification.ForeColor = Color.Black;
                    }
                }
                else
                {
                    optFailure.Enabled = false;
                    optAlways.Enabled = false;
                    txtEmailNotification.Enabled = false;
                }
                // Preferences are saved first and then the record is rewritten, so mailnoti and
                // Mailto follow the box.
                SavePreference();
                Sch_Filldata();
            }
            catch
            {
            }
        }

        private void chkCutoffTime_EnabledChanged(object sender, EventArgs e)
        {
            if ((sender as System.Windows.Forms.CheckBox).Enabled)
            {
                
            }
        }

        #endregion

        #region ---- User Defined Methods ----

        /// <summary>
        /// Returns "No Event" when the current user has no record, "Immediate" for an immediate
        /// run, and otherwise Nexttransfer reformatted in the current culture. A stored value that
        /// does not match "MM-dd-yyyy H:mm:ss" is returned unchanged.
        /// </summary>
        public string GetNextScheduleTime(bool IsLogin)
        {
            // Falls back to "" only until the record is read. The catch returns the raw field
            // instead.
            string nxt_time = "";
            try
            {
                // ReadSchData blanks m_schstruct.Nexttransfer first, so the value stays "" when no
                // record belongs to this user.
                ReadSchData(false, false);
                if (m_schstruct.Nexttransfer == "")
                {
                    // A login-time query only reads. Outside login, a user without a record also
                    // has the panel switched to no-schedule.
                    if (!IsLogin && m_NoSchFlag)
                        DisplayNoSchData(true);
                    return "No Event";
                }
                // The mode word is checked before parsing, so an immediate record never reaches
                // ParseExact.
                if (m_schstruct.ScheduledForDay == "Immediate")
                {
                    return "Immediate";
                }
                
                // ToString with no format uses the current culture, so the same stored value can
                // read differently on another machine.
                nxt_time = DateTime.ParseExact(m_schstruct.Nexttransfer, "MM-dd-yyyy H:mm:ss", System.Globalization.CultureInfo.InvariantCulture).ToString();
                return nxt_time;
            }
            catch
            {
                return m_schstruct.Nexttransfer;
            }
        }

        /// <summary>
        /// Rebuilds the list row at SelListIndex from the panel state and caches the next run in
        /// m_NextSch. An empty date means no schedule: the row is removed (only in list-view mode),
        /// the panel is disabled and the NoSchedule flag is saved. The record is then rewritten
        /// through Sch_Filldata.
        /// </summary>
        public void UpdateSchListView()
        {
            string sWeekdayCode;
            string sSchDate = "";
            string strdateFormat;

            ListViewItem listitem = null;
            try
            {
                // Returning here also skips the Sch_Filldata call at the end.
                if (_blockkupdate) return;

                // Day names for the row's fourth column. For example, Mon and Wed give
                // "Monday,Wednesday", and a mode word passes through unchanged.
                sWeekdayCode = weekdayDescrcode(GetDayChkBoxCaption());
                if (chkImmediate.Checked)
                {
                    // An immediate run passes the current time as both the monthly and the
                    // time-of-day argument.
                    sSchDate = m_SchPresenter.pSch_Build_Date(GetDayChkBoxCaption(), DateTime.Now, DateTime.Now);
                }
                else if (optMonthly.Checked || optHourly.Checked || chkDaily.Checked)
                {
                    // Monthly takes its day from DTPMonthly and the time of day from DTPicker. An
                    // empty result from the presenter means no schedule.
                    sSchDate = m_SchPresenter.pSch_Build_Date(GetDayChkBoxCaption(), DTPMonthly.Value, DTPicker.Value);
                }

                // sSchDate stays "" when no mode is set, for example after Delete unchecks Daily
                // and Immediate.
                if (sSchDate.CompareTo("") != 0)
                {
                    try
                      {
                        strdateFormat = "MM-dd-yyyy H:mm:ss";
                        // Formatting and then parsing drops fractional seconds, leaving the value
                        // the file would hold; the row shows it in the current culture. If
                        // sSchDate does not convert, the raw string is shown instead.
                        DateTime myDate = DateTime.ParseExact(Convert.ToDateTime(sSchDate).ToString(strdateFormat), strdateFormat, System.Globalization.CultureInfo.InvariantCulture);
                        // The status column stays empty here. Only AddtoListView writes "In
                        // Progress...".
                        listitem = new ListViewItem(new string[] { myDate.ToString(), "", m_schstruct.username, sWeekdayCode });
                      }
                    catch 
                      {
                       listitem = new ListViewItem(new string[] { sSchDate, "", m_schstruct.username, sWeekdayCode });
                      }
                    // m_NxtSchTime keeps the word "Immediate" rather than a time for immediate
                    // runs.
                    if (chkImmediate.Checked)
                    {
                        m_NxtSchTime = "Immediate";
                    }
                    else
                    {
                        m_NxtSchTime = sSchDate;
                    }

                    // The new row replaces the one at SelListIndex, which is 0 until a row is
                    // clicked.
                    if (Sch_list_lv.Items.Count > 0)
                    {
                        // An index past the current rows makes RemoveAt or Insert throw. The catch
                        // logs it, and Sch_Filldata below still runs.
                        Sch_list_lv.Items.RemoveAt(SelListIndex);
                    }
                    Sch_list_lv.Items.Insert(SelListIndex, listitem);

                    // Leaving the no-schedule state clears the record number, so Sch_Filldata
                    // allocates a new one.
                    if (m_NoSchFlag)
                    {
                        DisplayNoSchData(false);
                        m_schstruct.recordno = "";
                        m_NoSchFlag = false;
                        SavePreference();
                    }
                    else
                    {
                        DisplayNoSchData(false);
                    }
                    // Cached so Sch_Filldata stores this exact string instead of building the date
                    // a second time.
                    m_NextSch = sSchDate;
                }
                else
                {
                    // Only list layout removes the row. The single-schedule layout keeps its row
                    // on screen.
                    if (ShowSchListview)
                    {
                        if (Sch_list_lv.Items.Count > 0)
                        {
                            Sch_list_lv.Items.RemoveAt(SelListIndex);
                        }
                    }
                    // Disables the schedule controls and marks the state as no schedule before it
                    // is saved.
                    DisplayNoSchData(true);
                    m_NoSchFlag = true;
                    SavePreference();
                }
                
            }
            catch (Exception er)
            {
                string msg = er.Message;
                Write_Trace("UpdateSchListView  " + msg);

            }
            // Also runs after an exception in the block above.
            Sch_Filldata();
            
        }

        /// <summary>
        /// Returns "Monthly", "Hourly" or "Immediate" when that option is set. Otherwise it returns
        /// comma-separated day digits in Sunday-first order. For example, Mon, Wed and Sat give
        /// "2,4,7", and no checked day gives "".
        /// </summary>
        private string GetDayChkBoxCaption()
        {
            string ss = "";
            try
            {
                // Tested in this order, so Monthly wins if several mode boxes are set at once.
                if (optMonthly.Checked)
                    return "Monthly";
                else if (optHourly.Checked)
                    return "Hourly";
                else if (chkImmediate.Checked)
                    return "Immediate";
                else
                {
                    if (ChkBox_Sunday.Checked)
                        ss = ss + "1,";
                    if (ChkBox_Monday.Checked)
                        ss = ss + "2,";
                    if (ChkBox_Tuesday.Checked)
                        ss = ss + "3,";
                    if (ChkBox_Wednesday.Checked)
                        ss = ss + "4,";
                    if (ChkBox_Thursday.Checked)
                        ss = ss + "5,";
                    if (ChkBox_Friday.Checked)
                        ss = ss + "6,";
                    if (ChkBox_Saturday.Checked)
                        ss = ss + "7,";
                    return (ss.TrimEnd(','));
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Turns day digits into day names, so "2,4,7" becomes "Monday,Wednesday,Saturday".
        /// Characters other than 1 to 7, such as commas, are skipped, so the stored form "247"
        /// gives the same result. Empty input gives "".
        /// </summary>
        private string weekdayDescrcode(string sdays)
        {
            string sccode = "";
            try
            {

                // The mode words are matched first because they hold no day digits. Without these
                // checks, "Hourly" would give "".
                if (sdays == "Hourly")
                    return "Hourly";
                if (sdays == "Monthly")
                    return "Monthly";
                if (sdays == "Immediate")
                    return "Immediate";
                // Names follow the order of the digits in the input. For example, "71" gives
                // "Saturday,Sunday".
                for (int i = 0; i < sdays.Length; i++)
                {
                    switch (sdays.Substring(i, 1))
                    {
                        case "1":
                            sccode = sccode + "Sunday,";
                            break;
                        case "2":
                            sccode = sccode + "Monday,";
                            break;
                        case "3":
                            sccode = sccode + "Tuesday,";
                            break;
                        case "4":
                            sccode = sccode + "Wednesday,";
                            break;
                        case "5":
                            sccode = sccode + "Thursday,";
                            break;
                        case "6":
                            sccode = sccode + "Friday,";
                            break;
                        case "7":
                            sccode = sccode + "Saturday,";
                            break;
                    }
                }

                return sccode.TrimEnd(',');
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Writes the cut-off, missed-backup and desktop settings to the shared file and the
        /// NoSchedule flag to the per-user file. An unchecked cut-off is stored as "0", which
        /// LoadPreference reads back as off.
        /// </summary>
        private void SavePreference()
        {
            // Created before the try, so a call made before SetUserDetails throws to the caller
            // instead of being logged.
            obrovex.Util ap = new Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);

            try
            {
                // These three keys go to the shared profile under IBCOMMON, so they apply to every
                // user of the machine.
                ap.WriteUserProfile(m_GlobalOp.sAppPath + @"\IBCOMMON\", IBWINIDRIVEINI, ELMERAIDRIVE, "CUTOFFTIME", (chkCutoffTime.Checked ? CutoffTime.ToLongTimeString() : "0"));
                ap.WriteUserProfile(m_GlobalOp.sAppPath + @"\IBCOMMON\", IBWINIDRIVEINI, ELMERAIDRIVE, "MISSEDBACKUP", (MissedBackup ? "1" : "0"));
                ap.WriteUserProfile(m_GlobalOp.sAppPath + @"\IBCOMMON\", IBWINIDRIVEINI, ELMERAIDRIVE, "desktopnotify", (DesktopNotify ? "1" : "0"));
                // NoSchedule goes under the record's user. The logged-in user is used only when
                // username is null.
                ap.WriteUserProfile(m_GlobalOp.sAppPath + @"\IBCOMMON\" + (m_schstruct.username ?? m_GlobalOp.sUsername) + @"\", IBWINSERVERINI, ELMERAIDRIVE, "NoSchedule", (m_NoSchFlag) ? "1" : "0");
            }
            catch (Exception er)
            {
                string msg = er.Message;
                Write_Trace("SavePreference  " + msg);
            }
        }

        /// <summary>
        /// Applies stored preferences. CUTOFFTIME "0" means no cut-off, and any other value is
        /// parsed as a time. A missing MISSEDBACKUP or desktopnotify defaults to on. EMAILID is
        /// taken only if it contains "@". A missing NoSchedule means a schedule is set.
        /// </summary>
        public void LoadPreference()
        {
            string str = "";
            obrovex.Util ap = new Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
            // Raised for the whole load, so setting CutoffTime below does not trigger a save from
            // DTPCutoffTime_ValueChanged.
            m_LoadFlag = true;
            try
            {
                ap.ReadUserProfile(m_GlobalOp.sAppPath + @"\IBCOMMON\", IBWINIDRIVEINI, ELMERAIDRIVE, "CUTOFFTIME", ref  str);
                if (!string.IsNullOrEmpty(str))
                {
                    if (str.CompareTo("0") != 0)
                    {
                        chkCutoffTime.CheckState = CheckState.Checked;
                        DTPCutoffTime.Enabled = true;
                        // Convert.ToDateTime reads the long-time string written by SavePreference
                        // using the current culture. A failure jumps to the catch and skips every
                        // later key.
                        CutoffTime = Convert.ToDateTime(str);
                    }
                    else
                    {
                        chkCutoffTime.CheckState = CheckState.Unchecked;
                    }
                }

                // Cleared so a value left over from CUTOFFTIME is not read as MISSEDBACKUP.
                str = "";
                ap.ReadUserProfile(m_GlobalOp.sAppPath + @"\IBCOMMON\", IBWINIDRIVEINI, ELMERAIDRIVE, "MISSEDBACKUP", ref str);
                if (!string.IsNullOrEmpty(str))
                {
                    MissedBackup = ((str == "0") ? false : true);
                }
                else
                {
                    MissedBackup = true;
                }

                ap.ReadUserProfile(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "desktopnotify", ref str);
                if (!string.IsNullOrEmpty(str))
                {
                    DesktopNotify = ((str == "0") ? false : true);
                }
                else
                {
                    DesktopNotify = true;
                }


                str = "";
                ap.ReadUserProfile(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\" + m_GlobalOp.sUsername + @"\", IBWINSERVERINI, ELMERAIDRIVE, "EMAILID", ref str);

                if (!string.IsNullOrEmpty(str))
                {
                    // "0", or a value without "@", leaves the e-mail controls exactly as they
                    // were.
                    if (str.CompareTo("0") != 0 && str.IndexOf("@") >= 0)
                    {
                        ChkEmailNotification.Enabled = true;
                        optAlways.Enabled = true;
                        optFailure.Enabled = true;
                        txtEmailNotification.Enabled = true;
                        EmailNotification = str;
                    }
                }

                // NoSchedule is read from the logged-in user's folder, even though SavePreference
                // writes it under the record's user.
                ap.ReadUserProfile(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\" + m_GlobalOp.sUsername + @"\", IBWINSERVERINI, ELMERAIDRIVE, "NoSchedule", ref str);
                if (!string.IsNullOrEmpty(str))
                {
                    m_NoSchFlag = ((str == "0") ? false : true);
                }
                else
                {
                    m_NoSchFlag = false;
                }

            }
            catch (Exception er)
            {
                string msg = er.Message;
                Write_Trace("LoadPreference  " + msg);
            }
            // Reset after the try, so it also runs when the catch has logged an error.
            m_LoadFlag = false;
        }

        /// <summary>
        /// Updates the ScheduleData.txt file
        /// </summary>
        private void WriteSchData(Scheduledval wizsch)
        {
			// Builds the full file text in totdata and writes it in one call, replacing the file's
			// contents. An existing file is rebuilt from m_schlist, and a missing file is created
			// from wizsch alone.
			string totdata = "";
            string getdata = "";
            int i = 0;
            obrovex.Util ap = new Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
            // Nothing is written when both the record's user and the logged-in user are empty.
            if (wizsch.username == "" && m_GlobalOp.sUsername == "")
            {
                ap.Write_Trace("WriteSchData: Empty User");
                return;
            }
            try
            {
                // This is the only branch that keeps other users' records, because they come from
                // m_schlist.
                if (System.IO.File.Exists(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\scheduleData.txt"))
                {
                    if (m_schlist.Count > 0)
                    {
                        // When "no schedule" is set, the matching record is dropped from the list
                        // and the number passed in is cleared. The match block below then cannot
                        // restore it, and the rewritten file leaves it out.
                        if (m_NoSchFlag)
                        {
                            DeleteRecord(wizsch);
                            wizsch.recordno = "";
                        }
                        // With only the first-line entry loaded, a numbered record is appended and
                        // the loop starts at 1. Without a number, i stays 0 and the loop visits
                        // only that entry, which writes nothing, so the file keeps just its first
                        // line.
                        if (m_schlist.Count == 1)
                        {
                            // The existing first line of the file is kept and written back ahead
                            // of the records. m_schlist[0] is its parsed entry, which is why the
                            // record loops start at 1.
                            string strBit = "";
                            ap.ReadFileBits("scheduleData.txt", 1, ref strBit);
                            totdata = strBit + Environment.NewLine;
                            if (wizsch.recordno != "")
                            {
                                m_schlist.Add(wizsch);
                                i = 1;
                            }
                        }
                        else
                        {
                            ap.ReadFileBits("scheduleData.txt", 1, ref totdata);
                            totdata = totdata + Environment.NewLine;
                            i = 1;
                        }

                        do
                        {
                            // Entries are matched by record number. A blank number in wizsch never
                            // replaces an entry.
                            if (wizsch.recordno != "" && m_schlist[i].recordno == wizsch.recordno)
                            {
                                // A fresh struct is built. Both dates are normalised to
                                // "MM-dd-yyyy H:mm:ss", Ccto is emptied and deletefile is forced
                                // to "0". An empty username falls back to the logged-in user.
                                // Convert.ToDateTime uses the current culture, and a value it
                                // cannot parse lands in the catch below, which logs both date
                                // strings.
                                Scheduledval tmpsch = new Scheduledval();

                                tmpsch.recordno = wizsch.recordno;
                                tmpsch.BackupsetName = wizsch.BackupsetName;
                                // For example, a value read as 9:05 in the morning on month 3, day
                                // 4 is stored as "03-04-yyyy 9:05:00", with the hour not
                                // zero-padded.
                                DateTime sdNextTransfer = Convert.ToDateTime(wizsch.Nexttransfer);
                                tmpsch.Nexttransfer = sdNextTransfer.ToString("MM-dd-yyyy H:mm:ss");

                                DateTime sdActualTransfer = Convert.ToDateTime(wizsch.Actualtransfer);
                                tmpsch.Actualtransfer = sdActualTransfer.ToString("MM-dd-yyyy H:mm:ss");

                                tmpsch.Frequency = wizsch.Frequency;
                                tmpsch.Mirroring = wizsch.Mirroring;
                                tmpsch.EncOption = wizsch.EncOption;
                                tmpsch.destination = wizsch.destination;
                                tmpsch.hostname = wizsch.hostname;
                                tmpsch.mailnoti = wizsch.mailnoti;
                                tmpsch.Mailto = wizsch.Mailto;
                                tmpsch.Attachlog = wizsch.Attachlog;
                                tmpsch.Ccto = "";
                                tmpsch.AutoZip = wizsch.AutoZip;
                                tmpsch.Type = wizsch.Type;
                                tmpsch.Datesort = wizsch.Datesort;
                                if (wizsch.username == null || wizsch.username == "")
                                    tmpsch.username = m_GlobalOp.sUsername;
                                else
                                    tmpsch.username = wizsch.username;
                                tmpsch.deletefile = "0";
                                tmpsch.ScheduledForDay = wizsch.ScheduledForDay;
                                // The list entry itself is replaced, so the normalised values are
                                // still in memory for the next write.
                                m_schlist[i] = tmpsch;
                            }
                            // Entries without a record number are never written as records. This
                            // includes index 0, which stands for the file's first line.
                            if (m_schlist[i].recordno != null && m_schlist[i].recordno != "")
                            {
                                // The field order must match SchstringtoSchvalstruct: recordno,
                                // BackupsetName, Nexttransfer, Actualtransfer, destination,
                                // Frequency, Type, "0", Mailto, Ccto, hostname, Attachlog,
                                // EncOption, Mirroring, mailnoti, Datesort, username, "1",
                                // deletefile, ScheduledForDay. A field that contains two
                                // backspaces in a row would change the split count away from 20,
                                // and the record would then be read as a username only.
                                totdata = totdata + m_schlist[i].recordno + '\b' + '\b' + m_schlist[i].BackupsetName + '\b' + '\b' + m_schlist[i].Nexttransfer + '\b' + '\b' + m_schlist[i].Actualtransfer +
                                '\b' + '\b' + m_schlist[i].destination + '\b' + '\b' + m_schlist[i].Frequency + '\b' + '\b' + m_schlist[i].Type + '\b' + '\b' + "0" + '\b' + '\b' + m_schlist[i].Mailto +
                                '\b' + '\b' + m_schlist[i].Ccto + '\b' + '\b' + m_schlist[i].hostname + '\b' + '\b' + m_schlist[i].Attachlog + '\b' + '\b' + m_schlist[i].EncOption +
                                '\b' + '\b' + m_schlist[i].Mirroring + '\b' + '\b' + m_schlist[i].mailnoti + '\b' + '\b' + m_schlist[i].Datesort + '\b' + '\b' + m_schlist[i].username + '\b' + '\b' + "1" + '\b' + '\b' +
                                m_schlist[i].deletefile + '\b' + '\b' + m_schlist[i].ScheduledForDay + Environment.NewLine;
                            }
                            // The do-while always runs once, so with i at 0 and one entry, only
                            // the first-line entry is visited.
                            i++;
                        } while (i < m_schlist.Count);

                    }

                    // The file is written as UTF-16 (Encoding.Unicode) with no trailing line
                    // break. Its name is spelled "scheduleData.txt" everywhere: off Windows, file
                    // names are case-sensitive. A list that failed to load leaves the file as it is.
                    if (m_schlist.Count > 0) ap.File_WriteAppend(m_GlobalOp.sAppPath + @"\IBCOMMON\", "scheduleData.txt", totdata.TrimEnd(new char[] { '\r', '\n' }), false, false, 0, Encoding.Unicode);
                }
                else
                {
                    /* If scheduledata.txt file does not exist,
                     * show single Schedule with LoginUser as its username
                     * */
                    m_schlist.Clear();
                    // A newly created file's record always carries the logged-in user, whatever
                    // wizsch held.
                    wizsch.username = m_GlobalOp.sUsername;
                    if (wizsch.recordno != null && wizsch.recordno != "")
                    {
                        // A new file starts with a first line of "0", followed by the single
                        // record.
                        totdata = "0" + Environment.NewLine + wizsch.recordno + '\b' + '\b' + wizsch.BackupsetName + '\b' + '\b' + Convert.ToDateTime(wizsch.Nexttransfer).ToString("MM-dd-yyyy H:mm:ss") + '\b' + '\b' + Convert.ToDateTime(wizsch.Actualtransfer).ToString("MM-dd-yyyy H:mm:ss") +
                                '\b' + '\b' + wizsch.destination + '\b' + '\b' + wizsch.Frequency + '\b' + '\b' + wizsch.Type + '\b' + '\b' + "0" + '\b' + '\b' + wizsch.Mailto +
                                '\b' + '\b' + wizsch.Ccto + '\b' + '\b' + wizsch.hostname + '\b' + '\b' + wizsch.Attachlog + '\b' + '\b' + wizsch.EncOption +
                                '\b' + '\b' + wizsch.Mirroring + '\b' + '\b' + wizsch.mailnoti + '\b' + '\b' + wizsch.Datesort + '\b' + '\b' + wizsch.username + '\b' + '\b' + "1" + '\b' + '\b' +
                                wizsch.deletefile + '\b' + '\b' + wizsch.ScheduledForDay;
                    }
                    // With "no schedule" set nothing is written, but the in-memory list is still
                    // refilled.
                    if (!m_NoSchFlag)
                        ap.File_WriteAppend(m_GlobalOp.sAppPath + @"\IBCOMMON\", "scheduleData.txt", totdata, false, false, 0, Encoding.Unicode);
                    // Refills m_schlist from m_SchPresenter.GetSchListItems(), whatever totdata
                    // holds.
                    FillSchList(totdata);
                }
                ap.ReadFileBits("scheduleData.txt", 1, ref getdata);
                
            }
            catch (Exception er)
            {
                string msg = er.Message;
                // Both date strings are added to the log because Convert.ToDateTime on either one
                // is the usual failure in this method.
                msg = msg + "        Nexttransfer= " + wizsch.Nexttransfer + "        Actualtransfer= " + wizsch.Actualtransfer;
                Write_Trace("WriteSchData  " + msg);             
            }
        }

        /// <summary>
        /// Removes each entry after index 0 whose record number equals that of wizsch, leaving the
        /// first-line entry in place.
        /// </summary>
        private void DeleteRecord(Scheduledval wizsch)
        {
            try
            {
                for (int i = 1; i < m_schlist.Count; i++)
                {
                    if (m_schlist[i].recordno == wizsch.recordno)
                    {
                        m_schlist.RemoveAt(i);
                    }
                }
            }
            catch (Exception er)
            {
                string msg = er.Message;
                Write_Trace("DeleteRecord  " + msg);
            }
        }

        /// <summary>
        /// The loaded record is checked first and must also have a record number. Otherwise the
        /// first list entry for the user decides. True means a running job that is not
        /// "ContinuousBackup".
        /// </summary>
        public bool IsSchForCurrentUser(string sUsername)
        {
            if (m_schstruct.username == sUsername)
            {
                // Twelve zeros in Datesort marks a running job. A loaded record without a number
                // never counts as running.
                if (m_schstruct.Datesort == "000000000000" && m_schstruct.BackupsetName != "ContinuousBackup" && m_schstruct.recordno != "")
                    return true;
                return false;
            }

            // Stops at the first entry with this user name, whatever its state, and gives that
            // entry's answer.
            foreach(Scheduledval v in  m_schlist)
            {
                if(v.username == sUsername)
                {
                    return ((v.Datesort == "000000000000"  && v.BackupsetName != "ContinuousBackup") ? true : false);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the user of the first running job, or "" when there is none.
        /// </summary>
        public string CurrentSchUsername()
        {
            try
            {
                // Scans in file order, so with several running jobs the earliest entry's user is
                // returned.
                foreach (Scheduledval v in m_schlist)
                {
                    if (v.Datesort == "000000000000" && v.BackupsetName != "ContinuousBackup")
                    {
                        return v.username;
                    }
                }
                return "";
            }
            catch (Exception er)
            {
                string msg = er.Message;
                Write_Trace("IsSchForCurrentUser  " + msg);
                return "";
            }
        }

        /// <summary>
        /// Loads the schedule file into m_schlist and picks the logged-in user's record, skipping
        /// "ContinuousBackup" sets. With several matches, the last one wins. CreateTemp builds a
        /// default schedule when the file is empty or holds nothing for the user. ToDisplay also
        /// fills the list view and the panel.
        /// </summary>
        public void ReadSchData(bool CreateTemp , bool ToDisplay)
        {
            string schdata = ""; bool flag = false;
            // Built before the try, so this method needs SetUserDetails to have run.
            obrovex.Util ibbj = new obrovex.Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
            try
            {
                ibbj.Read_File(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\", "scheduleData.txt", ref schdata);
                m_schstruct.Nexttransfer = "";
                // With CreateTemp false, an empty file still goes through FillSchList and the user
                // lookup below.
                if (string.IsNullOrEmpty(schdata) && CreateTemp != false)
                {
                    CreateTempData();
                }
                else
                {
                    FillSchList(schdata);
                    // Starts at 1 to skip the first-line entry. Each record is passed to
                    // AddtoListView, which itself leaves out ContinuousBackup sets.
                    for (int i = 1; i < m_schlist.Count; i++)
                    {
                        if (ToDisplay)
                        {
                            AddtoListView(m_schlist[i]);
                        }
                        // Exact, case-sensitive match with the logged-in user name.
                        if (m_schlist[i].username.CompareTo(m_GlobalOp.sUsername) == 0
                            && m_schlist[i].BackupsetName != "ContinuousBackup")
                        {
                            m_schstruct = m_schlist[i];
                            if (ToDisplay)
                            {
                                Sch_ShowSelectedRecord(m_schstruct);
                            }
                            // flag records that the user has a record. Without one, CreateTemp
                            // decides whether a default schedule is built.
                            flag = true;
                            m_NoUserNameFlag = false;
                        }
                    }
                    if (flag == false)
                    {
                        if (CreateTemp)
                        {
                            CreateTempData();
                        }
                    }
                    /*Login Mulituser settings*/
                    if(!flag && !_showlistview)
                    {
                        // When nothing matched and the list is hidden, the struct is bound to the
                        // logged-in user with no record number, so the next Sch_Filldata allocates
                        // one.
                        m_schstruct.username = m_GlobalOp.sUsername;
                        m_schstruct.recordno = "";
                    }
                    /*Login Mulituser settings*/
                }
            }
            catch (Exception er)
            {
                string msg = er.Message;
                Write_Trace("ReadSchData  " + msg);
            }
        }

        /// <summary>
        /// Acts only on a first login (FirstLogin "0" or empty) and only while "no schedule" is
        /// off. It proposes the presenter's recommended start time and a stored e-mail address,
        /// then builds the row. m_NoUserNameFlag makes the next Sch_Filldata allocate a record
        /// number.
        /// </summary>
        private void CreateTempData()
        {
            string schdata = "";
            // Set before the checks, so even when no default is built the next Sch_Filldata still
            // takes a new record number.
            m_NoUserNameFlag = true;
            obrovex.Util ap = new Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
            string sType = "";
            try
            {
                if (!m_NoSchFlag)
                {
                    // ReadUserProfile must return true, and the value must be "0" or empty, before
                    // any default is proposed.
                    if (ap.ReadUserProfile(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\" + m_GlobalOp.sUsername + @"\", IBWINSERVERINI, ELMERAIDRIVE, "FirstLogin", ref schdata)
                        && (schdata == "0" || schdata == ""))
                    {
                        //added for displaying time.
                        m_schstruct.username = m_GlobalOp.sUsername;
                        bNeedUpdate = true;
                        // bNeedUpdate is set first. The picker then shows the presenter's
                        // recommended start time.
                        DTPicker.Value = m_SchPresenter.RecommendedTimeDefault();
                        // The address comes from the shared profile file, not the user's own
                        // folder.
                        ap.ReadUserProfile(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\", IBWINIDRIVEINI, ELMERAIDRIVE, "EmailUserName", ref sType);
                        if (sType != "" && sType.Contains("@"))
                        {
                            // Setting CheckState raises ChkEmailNotification_CheckedChanged, which
                            // clears the example text before the stored address is put in.
                            ChkEmailNotification.CheckState = CheckState.Checked;
                            txtEmailNotification.Text = sType;
                        }
                        // Builds the row and, through Sch_Filldata, writes the new default record.
                        UpdateSchListView();
                    }
                }
                else
                {
                    // With no-schedule set, the panel is disabled instead and no default is built.
                    DisplayNoSchData(true);
                }
            }
            catch (Exception er)
            {
                string msg = er.Message;
                Write_Trace("CreateTempData  " + msg);
            }
        }

        /// <summary>
        /// Adds one record at the top of the list, so rows appear in reverse file order. Records
        /// with an empty next-run time, and "ContinuousBackup" sets, are not shown. The "In
        /// Progress..." status appears only in list-view mode.
        /// </summary>
        private void AddtoListView(Scheduledval schdat)
        {
            ListViewItem listitem = null;
            string sWeekdayCode = "";
            try
            {
                if (schdat.Nexttransfer != null && schdat.Nexttransfer != "" && schdat.BackupsetName != "ContinuousBackup")
                {
                    // Parsed in the invariant culture and shown in the current one. A value off
                    // the fixed format throws, and the catch logs it and skips this row.
                    sWeekdayCode = DateTime.ParseExact(schdat.Nexttransfer, "MM-dd-yyyy H:mm:ss", System.Globalization.CultureInfo.InvariantCulture).ToString();
                    if (sWeekdayCode != "")
                    {
                        if (!_showlistview)
                        {
                             // The single-schedule layout never shows a status, even for a running
                             // job.
                             listitem = new ListViewItem(new string[] { sWeekdayCode, "", schdat.username, weekdayDescrcode(schdat.ScheduledForDay.Trim()) });
                        }

                        else
                        {
                            if (schdat.Datesort == "000000000000")
                                listitem = new ListViewItem(new string[] { sWeekdayCode, "In Progress...", schdat.username, weekdayDescrcode(schdat.ScheduledForDay.Trim()) });
                            else
                                listitem = new ListViewItem(new string[] { sWeekdayCode, "", schdat.username, weekdayDescrcode(schdat.ScheduledForDay.Trim()) });
                        }

                        if (chkImmediate.Checked)
                        {
                            m_NxtSchTime = "Immediate";
                        }
                        else
                        {
                            m_NxtSchTime = sWeekdayCode;
                        }
                          
                        // Each record goes in at the top, so the last record in the file ends up
                        // first.
                        Sch_list_lv.Items.Insert(0, listitem);
                        // Showing any record in list layout leaves the no-schedule state and saves
                        // that change.
                        if (m_NoSchFlag && _showlistview)
                        {
                            DisplayNoSchData(false);
                            m_NoSchFlag = false;
                            SavePreference();
                        }
                    }
                }
            }
            catch (Exception er)
            {
                Write_Trace("AddtoListView(Scheduledval)  " + er.Message);
            }
        }

        private void FillSchList(string schdata)
        {
            try
            {
                // Entries come from m_SchPresenter.GetSchListItems(). Loops elsewhere treat index
                // 0 as the file's first line and start records at 1.
                List<string> scheduledata = m_SchPresenter.GetSchListItems();
                // Cleared only after GetSchListItems has returned, so a throw there keeps the old
                // list.
                m_schlist.Clear();
                for (int i = 0; i < scheduledata.Count; i++)
                {
                    Scheduledval tmpsch = SchstringtoSchvalstruct(scheduledata[i]);
                    m_schlist.Add(tmpsch);
                }
            }
            catch (Exception er)
            {
                string msg = er.Message;
                Write_Trace("FillSchList(string)  " + msg);
            }
        }

        /// <summary>
        /// Parses one line of the schedule file. Fields are separated by two backspace characters
        /// (char 8). A full record has 20 fields, which means 19 separators. Fields 7 and 17 are
        /// always written as "0" and "1" and are not read back. Any other field count, such as the
        /// single-field first line of the file, sets only username, from field 0. An exception
        /// returns the struct as filled so far.
        /// </summary>
        private static Scheduledval SchstringtoSchvalstruct(string schstring)
        {
            string[] Temparray = null;
            Scheduledval tmpsch = new Scheduledval();
            try
            {
                // Empty fields are kept, so positions stay fixed. A line with 19 separators gives
                // 20 fields even when some are empty.
                Temparray = schstring.Split(new string[] { (char) 8 + "" + (char)8 }, StringSplitOptions.None);
              
                if (Temparray.Length == 20)
                {
                    tmpsch.recordno = Temparray[0];
                    tmpsch.BackupsetName = Temparray[1];
                    tmpsch.Nexttransfer = Temparray[2];
                    tmpsch.Actualtransfer = Temparray[3];
                    tmpsch.destination = Temparray[4];
                    tmpsch.Frequency = Temparray[5];
                    tmpsch.Type = Temparray[6];
                    tmpsch.Mailto = Temparray[8];
                    tmpsch.Ccto = Temparray[9];
                    tmpsch.hostname = Temparray[10];
                    tmpsch.Attachlog = Temparray[11];
                    tmpsch.EncOption = Temparray[12];
                    tmpsch.Mirroring = Temparray[13];
                    tmpsch.mailnoti = Temparray[14];
                    tmpsch.Datesort = Temparray[15];
                    tmpsch.username = Temparray[16];
                    tmpsch.deletefile = Temparray[18];
                    tmpsch.ScheduledForDay = Temparray[19];
                }
                else
                {
                    tmpsch.username = Temparray[0];
                }
            }
            catch (Exception er)
            {
                // The message is dropped, because a static method cannot call the instance
                // Write_Trace.
                string msg = er.Message;
            }
            return tmpsch;
        }

        /// <summary>
        /// Appends the current rows to the caller's list without clearing it first.
        /// </summary>
        private void GetSchList(ref List<ListViewItem> listviewitems)
        {
            try
            {
                for (int i = 0; i < Sch_list_lv.Items.Count; i++)
                {
                    listviewitems.Add(Sch_list_lv.Items[i]);
                }
            }
            catch (Exception er)
            {
                string msg = er.Message;
                Write_Trace("GetSchList  " + msg);
            }
        }

        /// <summary>
        /// These are the frequency codes stored in the record: Once 1, Hourly 2, Daily 3, Weekly 4,
        /// Monthly 5, Weekdays 6, WeekEnd 7, anything else 0. The case strings must match the
        /// return values of LoadScheduledDateParam exactly.
        /// </summary>
        private int GetFrequencyIndex(string ItemData)
        {

            switch (ItemData)
            {
                case "Once":
                    return 1;
                case "Hourly":
                    return 2;
                case "Daily":
                    return 3;
                case "Weekly":
                    return 4;
                case "Monthly":
                    return 5;
                case "Weekdays (Mon - Fri)":
                    return 6;
                case "WeekEnd (Sun & Sat)":
                    return 7;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Copies the panel into m_schstruct and then writes it. While no-schedule is set, only the
        /// write runs, and it removes the record.
        /// </summary>
        private void Sch_Filldata()
        {
            DateTime dtval;
            try
            {
                if (!m_NoSchFlag)
                {
                    // Every record saved from this control is named "Default BackupSet".
                    // ReadSchData skips only ContinuousBackup sets, so these are read back.
                    m_schstruct.BackupsetName = "Default BackupSet";
                    // mailnoti "3" means notify using a non-empty address list, and "0" means no
                    // e-mail. Sch_ShowSelectedRecord also accepts "2". Semicolons between
                    // addresses are stored as commas.
                    if (ChkEmailNotification.Checked)
                    {
                        m_schstruct.Mailto = txtEmailNotification.Text.Replace(';', ',');
                        if (txtEmailNotification.Text.Trim() != "")
                            m_schstruct.mailnoti = "3";
                        else
                            m_schstruct.mailnoti = "0";
                    }
                    else
                    {
                        m_schstruct.Mailto = "";
                        m_schstruct.mailnoti = "0";
                    }
                    if (chkImmediate.Checked)
                    {
                        // DateTime.Now.ToString uses the current culture. WriteSchData parses it
                        // back with Convert.ToDateTime before storing the fixed format.
                        m_schstruct.Nexttransfer = DateTime.Now.ToString();
                        // Immediate is stored as a one-off run, so Frequency is "1".
                        m_schstruct.Frequency = GetFrequencyIndex("Once").ToString();
                        m_schstruct.ScheduledForDay = "Immediate";
                    }
                    else
                    {
                        // m_NextSch, set by UpdateSchListView, takes precedence over rebuilding
                        // the date from the pickers.
                        m_schstruct.Nexttransfer = (m_NextSch == "") ? m_SchPresenter.pSch_Build_Date(GetDayChkBoxCaption(), DTPMonthly.Value, DTPicker.Value) : m_NextSch;
                        // ScheduledForDay stores the day digits without commas. For example,
                        // Sunday and Saturday give "17".
                        m_schstruct.ScheduledForDay = GetDayChkBoxCaption().Replace(",", "");
                        // For example, Mon to Fri give "23456", which LoadScheduledDateParam turns
                        // into "Weekdays (Mon - Fri)", so Frequency becomes "6".
                        m_schstruct.Frequency = GetFrequencyIndex(LoadScheduledDateParam(m_schstruct.ScheduledForDay, m_schstruct.Nexttransfer)).ToString(); ;
                    }
                    // Actualtransfer is always the time of this save, not the time of a run.
                    m_schstruct.Actualtransfer = DateTime.Now.ToString();
                    // A Nexttransfer that does not parse throws here, and the catch then skips the
                    // write.
                    dtval = Convert.ToDateTime(m_schstruct.Nexttransfer);
                    // Datesort is 12 digits: a four-digit year, then two-digit month, day, 24-hour
                    // hour and minute, all zero-padded. For example, hour 9 and minute 7 end the
                    // string in "0907". Twelve zeros is the value AddtoListView shows as "In
                    // Progress...", and it is the value IsSchForCurrentUser and CurrentSchUsername
                    // look for.
                    m_schstruct.Datesort = string.Format("{0:D4}{1:D2}{2:D2}{3:D2}{4:D2}", dtval.Year, dtval.Month, dtval.Day, dtval.Hour, dtval.Minute);
                    // These four values are fixed for every record saved from this control.
                    m_schstruct.destination = "My BriveDor/";
                    m_schstruct.Mirroring = "1";
                    m_schstruct.deletefile = "0";
                    m_schstruct.EncOption = "0";
                    // A record number is taken from the presenter only when the struct has none or
                    // CreateTempData flagged a missing user. The struct is then added to m_schlist
                    // so WriteSchData can find it by number.
                    if (m_NoUserNameFlag || m_schstruct.recordno == "" || m_schstruct.recordno == null)
                    {
                        m_schstruct.recordno = m_SchPresenter.GetNewSchRecordNo().ToString();
                        // An empty list is refilled first, so the first-line entry sits at index 0
                        // before the new record is added.
                        if (m_schlist.Count == 0) FillSchList("");
                        m_schlist.Add(m_schstruct);
                        m_NoUserNameFlag = false;
                    }
                }
                // Runs even when "no schedule" is set. In that case WriteSchData removes the
                // record.
                WriteData();
            }
            catch (Exception er)
            {
                string msg = er.Message;
                Write_Trace("Sch_Filldata(string)  " + msg);
            }
        }

        /// <summary>
        /// The only path from Sch_Filldata to the file. It always passes the current m_schstruct.
        /// </summary>
        private void WriteData()
        {
            WriteSchData(m_schstruct);
        }

        /// <summary>
        /// The parameter hides the field of the same name, so every use in this method refers to
        /// the argument.
        /// </summary>
        private void WritePrvSchData(Scheduledval m_schstruct)
        {
            string schdata = "";
            obrovex.Util ibbj = new obrovex.Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
            try
            {
                // Uses the same 20-field layout as WriteSchData, but field 16 is always the
                // logged-in user. An empty Nexttransfer writes nothing.
                if (m_schstruct.Nexttransfer == "") return;
                schdata = m_schstruct.recordno + '\b' + '\b' + m_schstruct.BackupsetName + '\b' + '\b' + Convert.ToDateTime(m_schstruct.Nexttransfer).ToString("MM-dd-yyyy H:mm:ss") + '\b' + '\b' +
                    Convert.ToDateTime(m_schstruct.Actualtransfer).ToString("MM-dd-yyyy H:mm:ss") + '\b' + '\b' + m_schstruct.destination + '\b' + '\b' + m_schstruct.Frequency +
                    '\b' + '\b' + m_schstruct.Type + '\b' + '\b' + "0" + '\b' + '\b' + m_schstruct.Mailto +  '\b' + '\b' + m_schstruct.Ccto + '\b' + '\b' +
                    m_schstruct.hostname + '\b' + '\b' + m_schstruct.Attachlog + '\b' + '\b' + m_schstruct.EncOption +  '\b' + '\b' + m_schstruct.Mirroring +
                    '\b' + '\b' + m_schstruct.mailnoti + '\b' + '\b' + m_schstruct.Datesort + '\b' + '\b' + m_GlobalOp.sUsername + '\b' + '\b' + "1" + '\b' + '\b' +
                    m_schstruct.deletefile + '\b' + '\b' + m_schstruct.ScheduledForDay;
                // Writes the single record line to IBprvschdata.txt under IBCOMMON, in UTF-16 like
                // the schedule file.
                ibbj.File_WriteAppend(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\", "IBprvschdata.txt", schdata, false, false, 0, Encoding.Unicode);
            }
            catch (Exception er)
            {
                string msg = er.Message;
                Write_Trace("WritePrvSchData(Scheduledval)  " + msg);
            }
        }

        /// <summary>
        /// Maps day digits (1 = Sunday to 7 = Saturday) to a name understood by GetFrequencyIndex.
        /// "1234567" gives Daily, "17" gives WeekEnd, "23456" gives Weekdays, and any single digit
        /// gives Weekly; "Monthly" and "Hourly" are returned as they are. Other combinations, such
        /// as "24", return "0", which GetFrequencyIndex turns into 0.
        /// </summary>
        private string LoadScheduledDateParam(string dateforschedule,string nexttrfdatetime)
        {
            // schedule keeps "0" as the answer for any combination not matched below.
            string schedule = "0",ddays,fourdays,threedays,twodays,firday,six,satday;

            string sWeekArray = dateforschedule;

            // Each local holds one day digit from "1" to "7". AllDays joins to "1234567" and
            // Weekdays to "23456".
            firday = "1";
            
            twodays = "2";
            threedays = "3";
            fourdays = "4";
            six = "5";
            satday = "6";
            ddays = "7";
            string[] AllDays = { firday, twodays, threedays, fourdays, six, satday, ddays };
            string[] Weekdays = { twodays, threedays, fourdays, six, satday };

            // Mode words pass straight through to GetFrequencyIndex. "Immediate" is not among them
            // and would fall through to "0".
            if (sWeekArray == "Monthly" || sWeekArray == "Hourly")
                return sWeekArray;
            if (sWeekArray.ToLower() == String.Concat(AllDays).ToLower())
                return "Daily";
            else if (sWeekArray.ToLower() == firday.ToLower() + ddays.ToLower())
                return "WeekEnd (Sun & Sat)";
            else if (sWeekArray.ToLower() == String.Concat(Weekdays).ToLower())
                return "Weekdays (Mon - Fri)";
            else if (sWeekArray.ToLower() == (firday.ToLower()) || sWeekArray.ToLower() == (twodays.ToLower()) || sWeekArray.ToLower() == (threedays.ToLower()) ||
                sWeekArray.ToLower() == (fourdays.ToLower()) || sWeekArray.ToLower() == (six.ToLower()) || sWeekArray.ToLower() == (satday.ToLower()) || sWeekArray.ToLower() == (ddays.ToLower()))
                return "Weekly";
            return schedule;
        }

        /// <summary>
        /// Loads a record into the panel. In list-view mode, the NoSchedule flag is first re-read
        /// from the user's file. ScheduledForDay selects the mode: "Immediate", "Monthly",
        /// "Hourly", "1234567" (every day) or any other set of day digits. The method ends with
        /// LoadPreference, so stored preferences override what the record set.
        /// </summary>
        public void Sch_ShowSelectedRecord(Scheduledval schdata)
        {
            
            int i = 0;
            string pattern = "";
            // Built before the try, so SetUserDetails must have run.
            obrovex.Util ap = new Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
            try
            {
                if (_showlistview)
                {
                    // In list layout each record shown re-reads the flag, because another user's
                    // save may have changed it.
                    ap.ReadUserProfile(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\" + m_GlobalOp.sUsername + @"\", IBWINSERVERINI, ELMERAIDRIVE, "NoSchedule", ref pattern);
                    if (!string.IsNullOrEmpty(pattern))
                    {
                        m_NoSchFlag = ((pattern == "0") ? false : true);
                    }
                    else
                    {
                        m_NoSchFlag = false;
                    }
                }
                // With no-schedule set, the panel is disabled and none of the record's values are
                // loaded.
                if (m_NoSchFlag)
                {
                    DisplayNoSchData(true);
                    return;
                }
                DisplayNoSchData(false);
                // Cleared before the picker is set from the record.
                bNeedUpdate = false;
                // Nexttransfer must match "MM-dd-yyyy H:mm:ss" exactly. Otherwise the catch below
                // skips the rest of the method, including LoadPreference.
                DTPicker.Value = DateTime.ParseExact(schdata.Nexttransfer, "MM-dd-yyyy H:mm:ss", null);
                // An empty ScheduledForDay changes only the start time and keeps the current day
                // boxes and e-mail settings.
                if (!schdata.ScheduledForDay.Equals(""))
                {
                    string strtmp;
                    strtmp = schdata.ScheduledForDay.Trim();

                    // All day boxes are cleared first, so only the stored days end up checked.
                    foreach (CheckBox c in Panel_DaysCheckBox.Controls)
                    {
                        // Each uncheck raises ChkBoxWeeks_CheckedChanged, which sets that box's
                        // font back to regular.
                        c.CheckState = CheckState.Unchecked;
                    }
                    // Unchecking Daily raises chkDaily_CheckedChanged, which clears the day boxes
                    // again.
                    chkDaily.CheckState = CheckState.Unchecked;
                    chkImmediate.CheckState = CheckState.Unchecked;
                    chkDaily.Text = "Daily Schedule";
                    // Any ScheduledForDay that is not a mode word or all seven days is read digit
                    // by digit. For example, "246" checks Mon, Wed and Fri.
                    if (strtmp.CompareTo("1234567") != 0 && strtmp.CompareTo("Immediate") != 0 &&
                        strtmp.CompareTo("Monthly") != 0 && strtmp.CompareTo("Hourly") != 0)
                    {
                            for (i = 0; i < strtmp.Length; i++)
                            {
                                switch (strtmp.Substring(i, 1))
                                {
                                    case "1":
                                        ChkBox_Sunday.CheckState = CheckState.Checked;
                                        break;
                                    case "2":
                                        ChkBox_Monday.CheckState = CheckState.Checked;
                                        break;
                                    case "3":
                                        ChkBox_Tuesday.CheckState = CheckState.Checked;
                                        break;
                                    case "4":
                                        ChkBox_Wednesday.CheckState = CheckState.Checked;
                                        break;
                                    case "5":
                                        ChkBox_Thursday.CheckState = CheckState.Checked;
                                        break;
                                    case "6":
                                        ChkBox_Friday.CheckState = CheckState.Checked;
                                        break;
                                    case "7":
                                        ChkBox_Saturday.CheckState = CheckState.Checked;
                                        break;
                                }
                                // Set on every pass, so any non-empty day string ends with the
                                // Week-Day(s) caption.
                                chkDaily.Text = "Week-Day(s)";
                            }
                            // Daily is checked when any stored day was set. Its CheckedChanged
                            // handler then enables the start-time picker.
                            for (i = 0; i < 7; i++)
                            {
                                if (((CheckBox)(Panel_DaysCheckBox.Controls[i])).Checked)
                                    chkDaily.CheckState = CheckState.Checked;
                            }
                            chkImmediate.CheckState = CheckState.Unchecked;
                            optMonthly.CheckState = CheckState.Unchecked;
                            optHourly.CheckState = CheckState.Unchecked;
                            DTPicker.Enabled = true;
                    }
                    else if (strtmp.CompareTo("Immediate") == 0)
                    {
                        // Checking Immediate raises chkImmediate_CheckedChanged, which disables
                        // the start-time picker.
                        chkImmediate.CheckState = CheckState.Checked;
                        m_NxtSchTime = "Immediate";
                        chkDaily.Text = "Daily Schedule";
                    }
                    else if (strtmp.CompareTo("Monthly") == 0)
                    {
                        optMonthly.CheckState = CheckState.Checked;
                        DTPMonthly.Enabled = true;
                        // Keeps only the day of the stored date, placed in the current year and
                        // month. A day the current month lacks, such as 31 in a 30-day month,
                        // throws and ends the method in the catch.
                        DTPMonthly.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.ParseExact(schdata.Nexttransfer, "MM-dd-yyyy H:mm:ss", null).Day);
                    }

                    else if (strtmp.CompareTo("Hourly") == 0)
                    {
                        optHourly.CheckState = CheckState.Checked;
                        chkDaily.Text = "Daily Schedule";
                    }
                    else if (strtmp.CompareTo("1234567") == 0)
                    {
                        // All seven days stored means every day box and Daily are checked, with
                        // the Daily caption.
                        chkDaily.CheckState = CheckState.Checked;
                        foreach (CheckBox c in Panel_DaysCheckBox.Controls)
                        {
                            c.CheckState = CheckState.Checked;
                        }
                        chkDaily.Text = "Daily Schedule";
                        DTPicker.Enabled = true;
                    }
                    // "3" selects notify-always and "2" selects notify-on-failure. Any other
                    // non-empty value turns e-mail off. An empty mailnoti leaves the e-mail
                    // controls as they are.
                    if (schdata.mailnoti.CompareTo("") != 0)
                    {
                        if (schdata.mailnoti.CompareTo("3") == 0)
                        {
                            ChkEmailNotification.CheckState = CheckState.Checked;
                            optFailure.Enabled = true;
                            optAlways.Enabled = true;
                            optAlways.Checked = true;
                            if(schdata.Mailto != "")
                            {
                            // An empty Mailto keeps whatever the text box already holds, such as
                            // the example text.
                            txtEmailNotification.Text = schdata.Mailto;
                            }
                            txtEmailNotification.Enabled = true;
                            txtEmailNotification.ForeColor = Color.Black;
                        }
                        else if (schdata.mailnoti.CompareTo("2") == 0)
                        {
                            ChkEmailNotification.CheckState = CheckState.Checked;
                            optFailure.Enabled = true;
                            optAlways.Enabled = true;
                            optFailure.Checked = true;
                            if (schdata.Mailto != "")
                            {
                                txtEmailNotification.Text = schdata.Mailto;
                            }
                            txtEmailNotification.Enabled = true;
                        }
                        else
                        {
                            optFailure.Checked = false;
                            optAlways.Checked = false;
                            optFailure.Enabled = false;
                            optAlways.Enabled = false;
                            ChkEmailNotification.CheckState = CheckState.Unchecked;
                            // Only list layout clears and disables the text box. The single layout
                            // keeps the address visible.
                            if (_showlistview)
                            {
                                txtEmailNotification.Text = "";
                                txtEmailNotification.Enabled = false;
                            }
                        }
                    }
                }
                LoadPreference();
            }
            catch (Exception er)
            {
                string msg = er.Message;
                Write_Trace("Sch_ShowSelectedRecord(Scheduledval)  " + msg);
            }
            
        }

        /// <summary>
        /// true disables the schedule controls and reports "No Event". false re-enables them, but
        /// leaves the start-time picker off while Immediate is set.
        /// </summary>
        public void DisplayNoSchData(bool NoSch)
        {
            if (NoSch)
            {
                // Unchecking Daily also raises chkDaily_CheckedChanged, which clears the days a
                // second time.
                chkDaily.CheckState = CheckState.Unchecked;
                foreach (CheckBox c in Panel_DaysCheckBox.Controls)
                {
                    c.CheckState = CheckState.Unchecked;
                }
                // If e-mail was on, unchecking raises ChkEmailNotification_CheckedChanged, which
                // writes MAILNOTI "0" and may put back the example text.
                ChkEmailNotification.CheckState = CheckState.Unchecked;
                ChkEmailNotification.Enabled = false;
                chkdesktop.Enabled = false;
                chkMissedBackup.Enabled = false;
                DTPicker.Enabled = false;
                chkImmediate.CheckState = CheckState.Unchecked;
                // This is the text GetNextScheduleTime also reports when there is no record.
                m_NxtSchTime = "No Event";
            }
            else
            {
                ChkEmailNotification.Enabled = true;
                chkCutoffTime.Enabled = true;
                // The cut-off picker is enabled only when its box is checked.
                if (chkCutoffTime.Checked)
                    DTPCutoffTime.Enabled = true;
                chkdesktop.Enabled = true;
                chkMissedBackup.Enabled = true;
                // Immediate keeps the start-time picker off, just as chkImmediate_CheckedChanged
                // does.
                if(!chkImmediate.Checked) DTPicker.Enabled = true;
            }
        }

        /// <summary>
        /// Reads the first line of the schedule file. A one-character line is returned as is,
        /// anything longer comes back as "0", and an empty line comes back as "".
        /// </summary>
        private string ReadFirstbit(string path)
        {
            string str = "";
            try
            {
                // The line is read through the presenter from the IBCOMMON folder, whatever path
                // is passed in.
                str = m_SchPresenter.ReadLine(m_GlobalOp.sAppPath+@"\"+ IBCOMMON + @"\scheduledata.txt");
                if (str != "")
                {
                    // For example, "2" is returned as "2", while "12" comes back as "0".
                    if (str.Length == 1)
                    {
                        return str.TrimEnd(new char[] { '\r', '\n' });
                    }
                    else
                    {
                        return "0";
                    }
                }                
            }
            catch (Exception er)
            {
                string msg = er.Message;
                Write_Trace("ReadFirstbit(string)  " + msg);
            }
            return str;
        }

        private void SetDefaults()
        {
            // The monthly day picker starts on today's day of the month.
            DTPMonthly.Value = DateTime.Now;
        }

        #endregion

        #region --------- Feedback ---------

        /// <summary>
        /// Exit click.
        /// </summary>
        private void Exit_Click(object sender, EventArgs e)
        {
            // Preferences and the record are saved before the exit.
            SavePreference();
            Sch_Filldata();
            // Application.Exit closes every window of the host application, not just this control.
            Application.Exit();
        }
        #endregion

        #region ---- Advanced ----

        private void chkdesktop_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkMissedBackup_Click(object sender, EventArgs e)
        {

            // Click fires only on user action, so the programmatic set in LoadPreference does not
            // save the value back.
            SavePreference();
        }

        private void chkdesktop_Click(object sender, EventArgs e)
        {
            SavePreference();
        }

        private void txtEmailNotification_TextChanged(object sender, EventArgs e)
        {

        }

        private void DTPCutoffTime_ValueChanged(object sender, EventArgs e)
        {
            // Outside LoadPreference, every change to the cut-off time saves all preferences.
            if (!m_LoadFlag) SavePreference();
        }

        private void tabControlEx1_Selected(object sender, TabControlEventArgs e)
        {
            // Preferences are saved and the record is rewritten whenever a tab is selected.
            SavePreference();
            Sch_Filldata();
        }

        private void txtEmailNotification_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key turns the text black, ending the gray placeholder look. KeyUp may then turn
            // it green.
            txtEmailNotification.ForeColor = Color.Black;
        }

        /// <summary>
        /// The gray example text serves as a placeholder. Unchecking the e-mail box here raises
        /// ChkEmailNotification_CheckedChanged, which calls this method again. By then the text is
        /// no longer empty, so it stops there.
        /// </summary>
        private void txtEmailNotification_Leave(object sender, EventArgs e)
        {
            if (txtEmailNotification.Text.Trim() == "")
            {
                txtEmailNotification.Text = "Example: test@myworld.com;test@sample.com";
                txtEmailNotification.ForeColor = Color.Gray;
                // Unchecking here raises ChkEmailNotification_CheckedChanged, which writes
                // MAILNOTI "0".
                ChkEmailNotification.Checked = false;
            }
        }

        private void txtEmailNotification_Click(object sender, EventArgs e)
        {
            if (txtEmailNotification.Text == "Example: test@myworld.com;test@sample.com")
            {
                // Puts the caret at the start of the example text.
                txtEmailNotification.SelectionStart = 0;
            }
        }

        /// <summary>
        /// Checking clears the placeholder so it is not taken as an address. Unchecking stores
        /// MAILNOTI "0" for the user.
        /// </summary>
        private void ChkEmailNotification_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when code changes CheckState, as CreateTempData, Sch_ShowSelectedRecord
            // and DisplayNoSchData do, so m_GlobalOp must already be set.
            obrovex.Util ap = new Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);

            if (ChkEmailNotification.Checked)
            {
                if (txtEmailNotification.Text == "Example: test@myworld.com;test@sample.com")
                {
                    txtEmailNotification.Text = "";
                }
            }
            else
            {
                // Written to the record user's folder. The logged-in user is used only when
                // username is null.
                ap.WriteUserProfile(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\" + (m_schstruct.username ?? m_GlobalOp.sUsername) + @"\",
                    IBWINSERVERINI, ELMERAIDRIVE, "MAILNOTI", "0");
                txtEmailNotification_Leave(sender, e);
            }
        }

        private void SchControl_Load(object sender, EventArgs e)
        {
            // List layout shows panel 6, which holds the list, and hides panel 5 with the desktop
            // and missed-backup boxes.
            if (_showlistview)
            {
                
                panelSch6.Show();
                panelSch5.Hide();
                ArrangeComponents();
                DrawPanelBorder();
            }
            else
               ArrangeComponents();
        }

        /// <summary>
        /// In list-view mode, panels 1 to 4 are stacked under the list with 3-pixel gaps, and the
        /// height is set to end at panelSch4, which hides panelSch5. Otherwise the panels stack
        /// from the top with 30-pixel gaps.
        /// </summary>
        private void ArrangeComponents()
        {
            if (_showlistview)
            {
                // This 20-pixel gap is the band SchControl_Paint fills with a 19-pixel rectangle.
                panelSch1.Location = new Point(1, panelSch6.Bottom + 20);
                panelSch2.Location = new Point(1, panelSch1.Bottom + 3);
                panelSch3.Location = new Point(1, panelSch2.Bottom + 3);
                panelSch4.Location = new Point(1, panelSch3.Bottom + 3);
                // The control's height follows the stacked panels, so panel 5 below them falls
                // outside the visible area.
                this.Height = panelSch4.Bottom + 1;
                // Widths are set after the moves because SchPanelResize derives each width from
                // the panel's Left.
                SchPanelResize();
            }
            else
            {
                // With Left 0, SchPanelResize gives panel 1 the full control width, 549 pixels at
                // designer size, while Left 1 gives the other panels 547.
                panelSch1.Location = new Point(0, 0);
                panelSch2.Location = new Point(1, panelSch1.Bottom + 30);
                panelSch3.Location = new Point(1, panelSch2.Bottom + 30);
                panelSch4.Location = new Point(1, panelSch3.Bottom + 30);
                panelSch5.Location = new Point(1, panelSch4.Bottom + 30);
                SchPanelResize();
            }

            
        }

        private void DrawPanelBorder()
        {
        }

        #endregion

        #region --- Interface Members ---
        /// <summary>
        /// Returns the same list this control keeps changing.
        /// </summary>
        public List<Scheduledval> GetSchList()
        {
            return m_schlist;
        }

        /// <summary>
        /// Creates a new Util for each message. Because it uses m_GlobalOp, any trace before
        /// SetUserDetails throws.
        /// </summary>
        private void Write_Trace(string str)
        {
            obrovex.Util u = new obrovex.Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
            u.Write_Trace(str);
        }
        #endregion

        /// <summary>
        /// Builds the new font from the shared strFontName at 12 pixels, the same size as the
        /// designer fonts.
        /// </summary>
        private void ChkBoxWeeks_CheckedChanged(object sender, EventArgs e)
        {
            // Checked days are shown in bold.
            if ((sender as CheckBox).Checked)
            {
                (sender as CheckBox).Font = new Font(strFontName, 12f, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            }
            else
            {
                (sender as CheckBox).Font = new Font(strFontName, 12f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            }
        }

         
        /// <summary>
        /// Each panel leaves a right margin equal to its Left offset. For example, Left 1 on a
        /// 549-pixel-wide control gives a width of 547.
        /// </summary>
        private void SchPanelResize()
        {
            panelSch1.Width = this.Width - (panelSch1.Left * 2);
            panelSch2.Width = this.Width - (panelSch2.Left * 2);
            panelSch3.Width = this.Width - (panelSch3.Left * 2);
            panelSch4.Width = this.Width - (panelSch4.Left * 2);
            panelSch5.Width = this.Width - (panelSch5.Left * 2);
            if (_showlistview)
            {
                // Panel 6 takes its margin from panelSch5's Left, which is 1 from the designer, so
                // it gets the same width as panels 1 to 4.
                panelSch6.Width = this.Width - (panelSch5.Left * 2);
                // Height becomes 120, up from the 96 set in the designer.
                panelSch6.Height = 120;
                // Column 0 grows from the 60 set in IntializeListview to 160 in list layout.
                Sch_list_lv.Columns[0].Width = 160;
            }
        }

        private void SchControl_Resize(object sender, EventArgs e)
        {             
                // Keeps panel widths tied to the control width on every resize. Positions are left
                // to ArrangeComponents.
                SchPanelResize();
        }

        private void SchControl_Paint(object sender, PaintEventArgs e)
        {
            if (_showlistview)
            {
                try
                {
                    Graphics GfxDesktop = e.Graphics;

                    // Draws a border around panels 1 to 4 and fills the gap under the list.
                    Rectangle rect = new Rectangle(0, panelSch6.Bottom, panelSch6.Width + 2, 19);
                    // The border colour is RGB 171, 180, 197.
                    Pen p = new Pen(Color.FromArgb(171, 180, 197));

                    // The left edge runs from the top of panel 1 to the bottom of panel 4.
                    GfxDesktop.DrawLine(p, 0, panelSch1.Top, 0, panelSch4.Bottom);
                    GfxDesktop.DrawLine(p, 0, panelSch1.Top - 1, panelSch1.Right, panelSch1.Top - 1);

                    // After SchPanelResize all four panels share Left 1 and the same width, so
                    // this right edge is vertical.
                    GfxDesktop.DrawLine(p, panelSch1.Right, panelSch1.Top, panelSch4.Right, panelSch4.Bottom);
                    GfxDesktop.DrawLine(p, 0, panelSch4.Bottom, panelSch4.Right, panelSch4.Bottom);
                    // Fills the 19-pixel band between the list and panel 1.
                    GfxDesktop.FillRectangle(new SolidBrush(Color.FromArgb(255, 234, 241, 247)), rect);
                }
                catch
                {
                }
            }
           
        }

        private void DTPicker_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }

        private void DTPicker_Update(object sender)
        {
            try
            {
                // m_LoadFlag is false once the constructor has run, so only a disabled picker
                // stops the update.
                if (!m_LoadFlag)
                if ((sender as DateTimePicker).Enabled)
                {
                    // UpdateSchListView already ends in Sch_Filldata, so the record is normally
                    // written twice. With BlockUpdateSch set, only this call writes it.
                    UpdateSchListView();
                    Sch_Filldata();
                    bNeedUpdate = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Compares the value's text with the last one seen, so an update runs only on a real
        /// change. sPrvDtpicVal starts as null, not "", so the first change is saved too.
        /// </summary>
        private void DTPicker_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // A value that does not differ from the last one seen does nothing.
                if (sPrvDtpicVal == "")
                {
                    sPrvDtpicVal = DTPicker.Value.ToString();
                }
                else if (sPrvDtpicVal != DTPicker.Value.ToString())
                {
                    sPrvDtpicVal = DTPicker.Value.ToString();
                    DTPicker_Update(sender);
                }
            }
            catch
            {
            }
        }

        private void DTPicker_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shares sPrvDtpicVal with DTPicker_MouseUp, so a change already applied by one is not
        /// applied again by the other.
        /// </summary>
        private void DTPicker_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                  if (sPrvDtpicVal == "")
                   {
                      sPrvDtpicVal = DTPicker.Value.ToString();
                   }
                  else if (sPrvDtpicVal != DTPicker.Value.ToString())
                  {
                      sPrvDtpicVal = DTPicker.Value.ToString();
                      DTPicker_Update(sender);
                  }

             }
            catch
            {
            }
        }

        /// <summary>
        /// An "In Progress..." row can only be stopped, and any other row can only be deleted.
        /// </summary>
        private void Menu_ManageSchList_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // With no selection, both menu items keep their previous enabled state.
                if (Sch_list_lv.SelectedItems.Count > 0)
                {
                    if (Sch_list_lv.SelectedItems[0].SubItems[1].Text == "In Progress...")
                    {
                        mnu_Stop.Enabled = true;
                        mnu_Delete.Enabled = false;
                    }
                    else
                    {
                        mnu_Stop.Enabled = false;
                        mnu_Delete.Enabled = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The stop request is "2" written as the first character of the schedule file. The row
        /// shows "Stopping..." only if that write succeeds.
        /// </summary>
        private void mnu_Stop_Click(object sender, EventArgs e)
        {
            MessageBoxForm mb = new MessageBoxForm();
            try
            {
                obrovex.Util ap = new Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
                mb.SetMessage("Are you sure you wish to stop the scheduled backup operation.", "YesNo");
                DialogResult dr = mb.ShowDialog();
                if (dr == DialogResult.Yes)
                {
                    // The && short-circuits, so the file is written only when a row is selected.
                    if ((Sch_list_lv.SelectedItems.Count > 0) && ap.WriteFirstBit("scheduleData.txt", "2"))
                    {
                        // Uses m_SelectedIndex from the last left click, not the current
                        // SelectedItems, so the relabelled row is the last clicked one.
                        Sch_list_lv.Items[m_SelectedIndex].SubItems[1].Text = "Stopping...";
                    }
                }
            }
            catch (Exception er)
            {
                Write_Trace("mnu_Stop_Click: " + er.Message);
            }
        }

        /// <summary>
        /// With Hourly and Monthly off, unchecking Daily and Immediate leaves no mode set.
        /// UpdateSchListView then takes its no-schedule branch and removes the row.
        /// </summary>
        private void mnu_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (Sch_list_lv.SelectedItems.Count > 0)
                {
                    if (chkDaily.Checked)
                    {
                        // Unchecking Daily raises chkDaily_CheckedChanged, which also clears the
                        // seven day boxes.
                        chkDaily.CheckState = CheckState.Unchecked;
                    }
                    if (chkImmediate.Checked)
                    {
                        chkImmediate.CheckState = CheckState.Unchecked;
                    }
                    // Removes the row only in list layout. Sch_Filldata then has WriteSchData drop
                    // the record from the file.
                    UpdateSchListView();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Green marks an address the presenter accepts. Every such key-up stores EMAILID and
        /// rewrites the record.
        /// </summary>
        private void txtEmailNotification_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            string sEmail = txtBox.Text;
            try
            {
                 // The presenter decides validity. An invalid address turns black and saves
                 // nothing.
                 if (m_SchPresenter.ValidateMailid(sEmail) == false)
                {
                    txtBox.ForeColor = Color.Black;
                }
                else
                {
                    txtBox.ForeColor = Color.Green;
                    obrovex.Util ap = new Util(m_GlobalOp.sAppPath, m_GlobalOp.sEXEPath);
                    ap.WriteUserProfile(m_GlobalOp.sAppPath + @"\" + IBCOMMON + @"\" + m_GlobalOp.sUsername + @"\",
                       IBWINSERVERINI, ELMERAIDRIVE, "EMAILID", txtBox.Text);
                    // Sch_Filldata, called next, overwrites Mailto from the text box with
                    // semicolons turned into commas, or with "" if the e-mail box is unchecked.
                    m_schstruct.Mailto = sEmail;
                    Sch_Filldata();
                }

             }
            catch
            {
            }
        }

        private void DTPicker_MouseDown(object sender, MouseEventArgs e)
        {
            int i = 0;
            i ++;
        }

        /// <summary>
        /// The picture box covers part of the picker and takes the picker's enabled or disabled
        /// background colour. This is done only when the OS major version is 5 or lower.
        /// </summary>
        private void DTPicker_EnabledChanged(object sender, EventArgs e)
        {
            try
            {
                if (!DTPicker.Enabled)
                {
                    if (Environment.OSVersion.Version.Major <= 5)
                        pictureBox1_ToHide.BackColor = SystemColors.Control;
                }
                else
                {
                    if (Environment.OSVersion.Version.Major <= 5)
                        pictureBox1_ToHide.BackColor = Color.White;
                }
            }
            catch { }
        }

        /// <summary>
        /// Works like DTPicker_EnabledChanged, but for the cut-off picker and pictureBox2_ToHide.
        /// </summary>
        private void DTPCutoffTime_EnabledChanged(object sender, EventArgs e)
        {
            if (!DTPCutoffTime.Enabled)
            {
                if (Environment.OSVersion.Version.Major <= 5)
                    pictureBox2_ToHide.BackColor = SystemColors.Control;
            }
            else
            {
                if (Environment.OSVersion.Version.Major <= 5)
                    pictureBox2_ToHide.BackColor = Color.White;
            }
            
        }

        #region ---- Designer ----

        /// <summary>
        /// Holds the context menu, so Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the list view and the hidden Hourly and Monthly controls. It is hidden unless list
        /// layout is chosen on Load.
        /// </summary>
        private System.Windows.Forms.Panel panelSch6;
        private System.Windows.Forms.RadioButton optFailure;
        private System.Windows.Forms.RadioButton optAlways;
        /// <summary>
        /// Shows only the day ("dd"). Its day of month is passed to pSch_Build_Date for Monthly
        /// schedules.
        /// </summary>
        private System.Windows.Forms.DateTimePicker DTPMonthly;
        /// <summary>
        /// A check box, hidden by the designer. Code keeps Hourly, Monthly, Immediate and Daily
        /// exclusive by unchecking the others.
        /// </summary>
        private System.Windows.Forms.CheckBox optMonthly;
        private System.Windows.Forms.CheckBox optHourly;
        private System.Windows.Forms.Panel panelSch5;
        private System.Windows.Forms.CheckBox chkMissedBackup;
        private System.Windows.Forms.CheckBox chkdesktop;
        private System.Windows.Forms.Panel panelSch4;
        private System.Windows.Forms.TextBox txtEmailNotification;
        private System.Windows.Forms.CheckBox ChkEmailNotification;
        private System.Windows.Forms.Panel panelSch3;
        private System.Windows.Forms.DateTimePicker DTPCutoffTime;
        private System.Windows.Forms.CheckBox chkCutoffTime;
        private System.Windows.Forms.CheckBox chkImmediate;
        private System.Windows.Forms.Panel panelSch2;
        /// <summary>
        /// Must hold exactly the seven day boxes, because several loops cast each child to CheckBox
        /// and index 0 to 6.
        /// </summary>
        private System.Windows.Forms.Panel Panel_DaysCheckBox;
        private System.Windows.Forms.CheckBox ChkBox_Sunday;
        private System.Windows.Forms.CheckBox ChkBox_Saturday;
        private System.Windows.Forms.CheckBox ChkBox_Friday;
        private System.Windows.Forms.CheckBox ChkBox_Thursday;
        private System.Windows.Forms.CheckBox ChkBox_Wednesday;
        private System.Windows.Forms.CheckBox ChkBox_Tuesday;
        private System.Windows.Forms.CheckBox ChkBox_Monday;
        private System.Windows.Forms.CheckBox chkDaily;
        private System.Windows.Forms.Panel panelSch1;
        /// <summary>
        /// Time-only picker for the start time. Only mouse-up and key-up on it trigger a save.
        /// </summary>
        private System.Windows.Forms.DateTimePicker DTPicker;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Replaced in IntializeListview by the list inside listview_SchControl.
        /// </summary>
        public System.Windows.Forms.ListView Sch_list_lv;
        /// <summary>
        /// Docked to fill panel 6 and given the Stop and Delete context menu.
        /// </summary>
        public ListViewControl.ListViewControl listview_SchControl;
        private System.Windows.Forms.ContextMenuStrip Menu_ManageSchList;
        private System.Windows.Forms.ToolStripMenuItem mnu_Stop;
        private System.Windows.Forms.ToolStripMenuItem mnu_Delete;
        /// <summary>
        /// Sits over part of DTPicker. DTPicker_EnabledChanged changes its colour.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1_ToHide;
        private System.Windows.Forms.PictureBox pictureBox2_ToHide;

        /// <summary>
        /// Disposes the components container, which holds the context menu. base.Dispose disposes
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every child control, taking fonts from strFontName, so the constructor sets it
        /// first. The day boxes and chkDaily start checked, and each handler is attached after its
        /// initial values, so these designer values raise no events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchControl));
            this.panelSch6 = new System.Windows.Forms.Panel();
            this.Menu_ManageSchList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_Stop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.optFailure = new System.Windows.Forms.RadioButton();
            this.optAlways = new System.Windows.Forms.RadioButton();
            this.DTPMonthly = new System.Windows.Forms.DateTimePicker();
            this.optMonthly = new System.Windows.Forms.CheckBox();
            this.optHourly = new System.Windows.Forms.CheckBox();
            this.panelSch5 = new System.Windows.Forms.Panel();
            this.chkMissedBackup = new System.Windows.Forms.CheckBox();
            this.chkdesktop = new System.Windows.Forms.CheckBox();
            this.panelSch4 = new System.Windows.Forms.Panel();
            this.txtEmailNotification = new System.Windows.Forms.TextBox();
            this.ChkEmailNotification = new System.Windows.Forms.CheckBox();
            this.panelSch3 = new System.Windows.Forms.Panel();
            this.pictureBox2_ToHide = new System.Windows.Forms.PictureBox();
            this.DTPCutoffTime = new System.Windows.Forms.DateTimePicker();
            this.chkCutoffTime = new System.Windows.Forms.CheckBox();
            this.chkImmediate = new System.Windows.Forms.CheckBox();
            this.panelSch2 = new System.Windows.Forms.Panel();
            this.Panel_DaysCheckBox = new System.Windows.Forms.Panel();
            this.ChkBox_Sunday = new System.Windows.Forms.CheckBox();
            this.ChkBox_Saturday = new System.Windows.Forms.CheckBox();
            this.ChkBox_Friday = new System.Windows.Forms.CheckBox();
            this.ChkBox_Thursday = new System.Windows.Forms.CheckBox();
            this.ChkBox_Wednesday = new System.Windows.Forms.CheckBox();
            this.ChkBox_Tuesday = new System.Windows.Forms.CheckBox();
            this.ChkBox_Monday = new System.Windows.Forms.CheckBox();
            this.chkDaily = new System.Windows.Forms.CheckBox();
            this.panelSch1 = new System.Windows.Forms.Panel();
            this.pictureBox1_ToHide = new System.Windows.Forms.PictureBox();
            this.DTPicker = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.listview_SchControl = new ListViewControl.ListViewControl();
            this.panelSch6.SuspendLayout();
            this.Menu_ManageSchList.SuspendLayout();
            this.panelSch5.SuspendLayout();
            this.panelSch4.SuspendLayout();
            this.panelSch3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2_ToHide)).BeginInit();
            this.panelSch2.SuspendLayout();
            this.Panel_DaysCheckBox.SuspendLayout();
            this.panelSch1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1_ToHide)).BeginInit();
            this.SuspendLayout();
            // 
            // panelSch6
            // 
            this.panelSch6.BackColor = System.Drawing.Color.FromArgb(241, 246, 250);
            this.panelSch6.Controls.Add(this.listview_SchControl);
            this.panelSch6.Controls.Add(this.optFailure);
            this.panelSch6.Controls.Add(this.optAlways);
            this.panelSch6.Controls.Add(this.DTPMonthly);
            this.panelSch6.Controls.Add(this.optMonthly);
            this.panelSch6.Controls.Add(this.optHourly);
            this.panelSch6.Location = new System.Drawing.Point(0, 0);
            this.panelSch6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panelSch6.Name = "panelSch6";
            this.panelSch6.Size = new System.Drawing.Size(539, 96);
            this.panelSch6.TabIndex = 15;
            this.panelSch6.Visible = false;
            // 
            // Menu_ManageSchList
            // 
            this.Menu_ManageSchList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Stop,
            this.mnu_Delete});
            this.Menu_ManageSchList.Name = "Menu_ManageSchList";
            this.Menu_ManageSchList.Size = new System.Drawing.Size(106, 48);
            this.Menu_ManageSchList.Opening += new System.ComponentModel.CancelEventHandler(this.Menu_ManageSchList_Opening);
            // 
            // mnu_Stop
            // 
            this.mnu_Stop.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Stop.Image")));
            this.mnu_Stop.Name = "mnu_Stop";
            this.mnu_Stop.Size = new System.Drawing.Size(105, 22);
            this.mnu_Stop.Text = "Stop";
            this.mnu_Stop.Click += new System.EventHandler(this.mnu_Stop_Click);
            // 
            // mnu_Delete
            // 
            this.mnu_Delete.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Delete.Image")));
            this.mnu_Delete.Name = "mnu_Delete";
            this.mnu_Delete.Size = new System.Drawing.Size(105, 22);
            this.mnu_Delete.Text = "Delete";
            this.mnu_Delete.Click += new System.EventHandler(this.mnu_Delete_Click);
            // 
            // optFailure
            // 
            this.optFailure.AutoSize = true;
            this.optFailure.Enabled = false;
            this.optFailure.Location = new System.Drawing.Point(104, 65);
            this.optFailure.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.optFailure.Name = "optFailure";
            this.optFailure.Size = new System.Drawing.Size(92, 16);
            this.optFailure.TabIndex = 29;
            this.optFailure.TabStop = true;
            this.optFailure.Text = "Notify on failure";
            this.optFailure.UseVisualStyleBackColor = true;
            this.optFailure.Visible = false;
            // 
            // optAlways
            // 
            this.optAlways.AutoSize = true;
            this.optAlways.Enabled = false;
            this.optAlways.Location = new System.Drawing.Point(2, 64);
            this.optAlways.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.optAlways.Name = "optAlways";
            this.optAlways.Size = new System.Drawing.Size(82, 16);
            this.optAlways.TabIndex = 28;
            this.optAlways.TabStop = true;
            this.optAlways.Text = "Notify always";
            this.optAlways.UseVisualStyleBackColor = true;
            this.optAlways.Visible = false;
            // 
            // DTPMonthly
            // 
            this.DTPMonthly.CustomFormat = "dd";
            this.DTPMonthly.Enabled = false;
            this.DTPMonthly.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DTPMonthly.Location = new System.Drawing.Point(115, 40);
            this.DTPMonthly.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.DTPMonthly.Name = "DTPMonthly";
            this.DTPMonthly.ShowUpDown = true;
            this.DTPMonthly.Size = new System.Drawing.Size(38, 17);
            this.DTPMonthly.TabIndex = 20;
            this.DTPMonthly.Value = new System.DateTime(2012, 7, 31, 0, 0, 0, 0);
            this.DTPMonthly.Visible = false;
            // 
            // optMonthly
            // 
            this.optMonthly.AutoSize = true;
            this.optMonthly.Location = new System.Drawing.Point(2, 40);
            this.optMonthly.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.optMonthly.Name = "optMonthly";
            this.optMonthly.Size = new System.Drawing.Size(101, 16);
            this.optMonthly.TabIndex = 19;
            this.optMonthly.Text = " Monthly Schedule";
            this.optMonthly.UseVisualStyleBackColor = true;
            this.optMonthly.Visible = false;
            // 
            // optHourly
            // 
            this.optHourly.AutoSize = true;
            this.optHourly.Location = new System.Drawing.Point(2, 17);
            this.optHourly.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.optHourly.Name = "optHourly";
            this.optHourly.Size = new System.Drawing.Size(96, 16);
            this.optHourly.TabIndex = 18;
            this.optHourly.Text = " Hourly Schedule";
            this.optHourly.UseVisualStyleBackColor = true;
            this.optHourly.Visible = false;
            // 
            // panelSch5
            // 
            this.panelSch5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSch5.BackColor = System.Drawing.Color.FromArgb(235, 239, 246);
            this.panelSch5.Controls.Add(this.chkMissedBackup);
            this.panelSch5.Controls.Add(this.chkdesktop);
            this.panelSch5.Font = new System.Drawing.Font(strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.panelSch5.Location = new System.Drawing.Point(1, 415);
            this.panelSch5.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panelSch5.Name = "panelSch5";
            this.panelSch5.Size = new System.Drawing.Size(540, 80);
            this.panelSch5.TabIndex = 14;
            // 
            // chkMissedBackup
            // 
            this.chkMissedBackup.AutoSize = true;
            this.chkMissedBackup.Location = new System.Drawing.Point(20, 51);
            this.chkMissedBackup.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chkMissedBackup.Name = "chkMissedBackup";
            this.chkMissedBackup.Size = new System.Drawing.Size(396, 19);
            this.chkMissedBackup.TabIndex = 24;
            this.chkMissedBackup.Text = "Start the missed scheduled backup when the computer is turned on";
            this.chkMissedBackup.UseVisualStyleBackColor = true;
            this.chkMissedBackup.Click += new System.EventHandler(this.chkMissedBackup_Click);
            // 
            // chkdesktop
            // 
            this.chkdesktop.AutoSize = true;
            this.chkdesktop.BackColor = System.Drawing.Color.Transparent;
            this.chkdesktop.Checked = true;
            this.chkdesktop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkdesktop.Location = new System.Drawing.Point(20, 12);
            this.chkdesktop.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chkdesktop.Name = "chkdesktop";
            this.chkdesktop.Size = new System.Drawing.Size(141, 19);
            this.chkdesktop.TabIndex = 22;
            this.chkdesktop.Text = "Notify me on desktop";
            this.chkdesktop.UseVisualStyleBackColor = false;
            this.chkdesktop.Click += new System.EventHandler(this.chkdesktop_Click);
            this.chkdesktop.CheckedChanged += new System.EventHandler(this.chkdesktop_CheckedChanged);
            // 
            // panelSch4
            // 
            this.panelSch4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSch4.BackColor = System.Drawing.Color.FromArgb(235, 239, 246);
            this.panelSch4.Controls.Add(this.txtEmailNotification);
            this.panelSch4.Controls.Add(this.ChkEmailNotification);
            this.panelSch4.Font = new System.Drawing.Font(strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.panelSch4.Location = new System.Drawing.Point(1, 349);
            this.panelSch4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panelSch4.Name = "panelSch4";
            this.panelSch4.Size = new System.Drawing.Size(540, 47);
            this.panelSch4.TabIndex = 13;
            // 
            // txtEmailNotification
            // 
            this.txtEmailNotification.Enabled = false;
            this.txtEmailNotification.ForeColor = System.Drawing.Color.Gray;
            this.txtEmailNotification.Location = new System.Drawing.Point(150, 13);
            this.txtEmailNotification.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtEmailNotification.Name = "txtEmailNotification";
            this.txtEmailNotification.Size = new System.Drawing.Size(373, 21);
            this.txtEmailNotification.TabIndex = 30;
            this.txtEmailNotification.Tag = "";
            this.txtEmailNotification.Text = "Example: test@myworld.com;test@sample.com";
            this.txtEmailNotification.TextChanged += new System.EventHandler(this.txtEmailNotification_TextChanged);
            this.txtEmailNotification.Click += new System.EventHandler(this.txtEmailNotification_Click);
            this.txtEmailNotification.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEmailNotification_KeyDown);
            this.txtEmailNotification.Leave += new System.EventHandler(this.txtEmailNotification_Leave);
            this.txtEmailNotification.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEmailNotification_KeyUp);
            // 
            // ChkEmailNotification
            // 
            this.ChkEmailNotification.AutoSize = true;
            this.ChkEmailNotification.BackColor = System.Drawing.Color.Transparent;
            this.ChkEmailNotification.Location = new System.Drawing.Point(20, 14);
            this.ChkEmailNotification.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ChkEmailNotification.Name = "ChkEmailNotification";
            this.ChkEmailNotification.Size = new System.Drawing.Size(120, 19);
            this.ChkEmailNotification.TabIndex = 29;
            this.ChkEmailNotification.Text = "Email notification";
            this.ChkEmailNotification.UseVisualStyleBackColor = false;
            this.ChkEmailNotification.Click += new System.EventHandler(this.ChkEmailNotification_Click);
            this.ChkEmailNotification.CheckedChanged += new System.EventHandler(this.ChkEmailNotification_CheckedChanged);
            // 
            // panelSch3
            // 
            this.panelSch3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSch3.BackColor = System.Drawing.Color.FromArgb(235, 239, 246);
            this.panelSch3.Controls.Add(this.pictureBox2_ToHide);
            this.panelSch3.Controls.Add(this.DTPCutoffTime);
            this.panelSch3.Controls.Add(this.chkCutoffTime);
            this.panelSch3.Controls.Add(this.chkImmediate);
            this.panelSch3.Font = new System.Drawing.Font(strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.panelSch3.Location = new System.Drawing.Point(1, 285);
            this.panelSch3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panelSch3.Name = "panelSch3";
            this.panelSch3.Size = new System.Drawing.Size(540, 46);
            this.panelSch3.TabIndex = 12;
            // 
            // pictureBox2_ToHide
            // 
            this.pictureBox2_ToHide.BackColor = System.Drawing.Color.White;
            this.pictureBox2_ToHide.Location = new System.Drawing.Point(501, 15);
            this.pictureBox2_ToHide.Name = "pictureBox2_ToHide";
            this.pictureBox2_ToHide.Size = new System.Drawing.Size(20, 17);
            this.pictureBox2_ToHide.TabIndex = 34;
            this.pictureBox2_ToHide.TabStop = false;
            // 
            // DTPCutoffTime
            // 
            this.DTPCutoffTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.DTPCutoffTime.Location = new System.Drawing.Point(423, 13);
            this.DTPCutoffTime.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.DTPCutoffTime.Name = "DTPCutoffTime";
            this.DTPCutoffTime.ShowUpDown = true;
            this.DTPCutoffTime.Size = new System.Drawing.Size(100, 21);
            this.DTPCutoffTime.TabIndex = 27;
            this.DTPCutoffTime.Value = new System.DateTime(2012, 7, 19, 20, 0, 0, 0);
            this.DTPCutoffTime.ValueChanged += new System.EventHandler(this.DTPCutoffTime_ValueChanged);
            this.DTPCutoffTime.EnabledChanged += new System.EventHandler(this.DTPCutoffTime_EnabledChanged);
            // 
            // chkCutoffTime
            // 
            this.chkCutoffTime.AutoSize = true;
            this.chkCutoffTime.BackColor = System.Drawing.Color.Transparent;
            this.chkCutoffTime.Location = new System.Drawing.Point(316, 15);
            this.chkCutoffTime.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chkCutoffTime.Name = "chkCutoffTime";
            this.chkCutoffTime.Size = new System.Drawing.Size(93, 19);
            this.chkCutoffTime.TabIndex = 26;
            this.chkCutoffTime.Text = "Cut-off Time";
            this.chkCutoffTime.UseVisualStyleBackColor = false;
            this.chkCutoffTime.CheckStateChanged += new System.EventHandler(this.chkCutoffTime_CheckedChanged);
            this.chkCutoffTime.Click += new System.EventHandler(this.chkCutoffTime_Click);
            this.chkCutoffTime.EnabledChanged += new System.EventHandler(this.chkCutoffTime_EnabledChanged);
            // 
            // chkImmediate
            // 
            this.chkImmediate.AutoSize = true;
            this.chkImmediate.BackColor = System.Drawing.Color.Transparent;
            this.chkImmediate.Location = new System.Drawing.Point(20, 15);
            this.chkImmediate.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chkImmediate.Name = "chkImmediate";
            this.chkImmediate.Size = new System.Drawing.Size(184, 19);
            this.chkImmediate.TabIndex = 17;
            this.chkImmediate.Text = "Start the backup immediately";
            this.chkImmediate.UseVisualStyleBackColor = false;
            this.chkImmediate.Click += new System.EventHandler(this.chkImmediate_Click);
            this.chkImmediate.CheckedChanged += new System.EventHandler(this.chkImmediate_CheckedChanged);
            // 
            // panelSch2
            // 
            this.panelSch2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSch2.BackColor = System.Drawing.Color.FromArgb(235, 239, 246);
            this.panelSch2.Controls.Add(this.Panel_DaysCheckBox);
            this.panelSch2.Controls.Add(this.chkDaily);
            this.panelSch2.Font = new System.Drawing.Font(strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.panelSch2.Location = new System.Drawing.Point(1, 180);
            this.panelSch2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panelSch2.Name = "panelSch2";
            this.panelSch2.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            this.panelSch2.Size = new System.Drawing.Size(540, 86);
            this.panelSch2.TabIndex = 11;
            // 
            // Panel_DaysCheckBox
            // 
            this.Panel_DaysCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.Panel_DaysCheckBox.Controls.Add(this.ChkBox_Sunday);
            this.Panel_DaysCheckBox.Controls.Add(this.ChkBox_Saturday);
            this.Panel_DaysCheckBox.Controls.Add(this.ChkBox_Friday);
            this.Panel_DaysCheckBox.Controls.Add(this.ChkBox_Thursday);
            this.Panel_DaysCheckBox.Controls.Add(this.ChkBox_Wednesday);
            this.Panel_DaysCheckBox.Controls.Add(this.ChkBox_Tuesday);
            this.Panel_DaysCheckBox.Controls.Add(this.ChkBox_Monday);
            this.Panel_DaysCheckBox.Location = new System.Drawing.Point(8, 46);
            this.Panel_DaysCheckBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Panel_DaysCheckBox.Name = "Panel_DaysCheckBox";
            this.Panel_DaysCheckBox.Size = new System.Drawing.Size(616, 29);
            this.Panel_DaysCheckBox.TabIndex = 17;
            // 
            // ChkBox_Sunday
            // 
            this.ChkBox_Sunday.AutoSize = true;
            this.ChkBox_Sunday.BackColor = System.Drawing.Color.Transparent;
            this.ChkBox_Sunday.Checked = true;
            this.ChkBox_Sunday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBox_Sunday.Font = new System.Drawing.Font(strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ChkBox_Sunday.Location = new System.Drawing.Point(472, 4);
            this.ChkBox_Sunday.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ChkBox_Sunday.Name = "ChkBox_Sunday";
            this.ChkBox_Sunday.Size = new System.Drawing.Size(48, 19);
            this.ChkBox_Sunday.TabIndex = 23;
            this.ChkBox_Sunday.Text = "Sun";
            this.ChkBox_Sunday.UseVisualStyleBackColor = false;
            this.ChkBox_Sunday.Click += new System.EventHandler(this.ChkBox_Weeks_Click);
            this.ChkBox_Sunday.CheckedChanged += new System.EventHandler(this.ChkBoxWeeks_CheckedChanged);
            // 
            // ChkBox_Saturday
            // 
            this.ChkBox_Saturday.AutoSize = true;
            this.ChkBox_Saturday.BackColor = System.Drawing.Color.Transparent;
            this.ChkBox_Saturday.Checked = true;
            this.ChkBox_Saturday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBox_Saturday.Font = new System.Drawing.Font(strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ChkBox_Saturday.Location = new System.Drawing.Point(397, 4);
            this.ChkBox_Saturday.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ChkBox_Saturday.Name = "ChkBox_Saturday";
            this.ChkBox_Saturday.Size = new System.Drawing.Size(44, 19);
            this.ChkBox_Saturday.TabIndex = 22;
            this.ChkBox_Saturday.Text = "Sat";
            this.ChkBox_Saturday.UseVisualStyleBackColor = false;
            this.ChkBox_Saturday.Click += new System.EventHandler(this.ChkBox_Weeks_Click);
            this.ChkBox_Saturday.CheckedChanged += new System.EventHandler(this.ChkBoxWeeks_CheckedChanged);
            // 
            // ChkBox_Friday
            // 
            this.ChkBox_Friday.AutoSize = true;
            this.ChkBox_Friday.BackColor = System.Drawing.Color.Transparent;
            this.ChkBox_Friday.Checked = true;
            this.ChkBox_Friday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBox_Friday.Font = new System.Drawing.Font(strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ChkBox_Friday.Location = new System.Drawing.Point(327, 4);
            this.ChkBox_Friday.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ChkBox_Friday.Name = "ChkBox_Friday";
            this.ChkBox_Friday.Size = new System.Drawing.Size(40, 19);
            this.ChkBox_Friday.TabIndex = 21;
            this.ChkBox_Friday.Text = "Fri";
            this.ChkBox_Friday.UseVisualStyleBackColor = false;
            this.ChkBox_Friday.Click += new System.EventHandler(this.ChkBox_Weeks_Click);
            this.ChkBox_Friday.CheckedChanged += new System.EventHandler(this.ChkBoxWeeks_CheckedChanged);
            // 
            // ChkBox_Thursday
            // 
            this.ChkBox_Thursday.AutoSize = true;
            this.ChkBox_Thursday.BackColor = System.Drawing.Color.Transparent;
            this.ChkBox_Thursday.Checked = true;
            this.ChkBox_Thursday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBox_Thursday.Font = new System.Drawing.Font(strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ChkBox_Thursday.Location = new System.Drawing.Point(250, 4);
            this.ChkBox_Thursday.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ChkBox_Thursday.Name = "ChkBox_Thursday";
            this.ChkBox_Thursday.Size = new System.Drawing.Size(47, 19);
            this.ChkBox_Thursday.TabIndex = 20;
            this.ChkBox_Thursday.Text = "Thu";
            this.ChkBox_Thursday.UseVisualStyleBackColor = false;
            this.ChkBox_Thursday.Click += new System.EventHandler(this.ChkBox_Weeks_Click);
            this.ChkBox_Thursday.CheckedChanged += new System.EventHandler(this.ChkBoxWeeks_CheckedChanged);
            // 
            // ChkBox_Wednesday
            // 
            this.ChkBox_Wednesday.AutoSize = true;
            this.ChkBox_Wednesday.BackColor = System.Drawing.Color.Transparent;
            this.ChkBox_Wednesday.Checked = true;
            this.ChkBox_Wednesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBox_Wednesday.Font = new System.Drawing.Font(strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ChkBox_Wednesday.Location = new System.Drawing.Point(168, 4);
            this.ChkBox_Wednesday.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ChkBox_Wednesday.Name = "ChkBox_Wednesday";
            this.ChkBox_Wednesday.Size = new System.Drawing.Size(51, 19);
            this.ChkBox_Wednesday.TabIndex = 19;
            this.ChkBox_Wednesday.Text = "Wed";
            this.ChkBox_Wednesday.UseVisualStyleBackColor = false;
            this.ChkBox_Wednesday.Click += new System.EventHandler(this.ChkBox_Weeks_Click);
            this.ChkBox_Wednesday.CheckedChanged += new System.EventHandler(this.ChkBoxWeeks_CheckedChanged);
            // 
            // ChkBox_Tuesday
            // 
            this.ChkBox_Tuesday.AutoSize = true;
            this.ChkBox_Tuesday.BackColor = System.Drawing.Color.Transparent;
            this.ChkBox_Tuesday.Checked = true;
            this.ChkBox_Tuesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBox_Tuesday.Font = new System.Drawing.Font(strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ChkBox_Tuesday.Location = new System.Drawing.Point(90, 4);
            this.ChkBox_Tuesday.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ChkBox_Tuesday.Name = "ChkBox_Tuesday";
            this.ChkBox_Tuesday.Size = new System.Drawing.Size(47, 19);
            this.ChkBox_Tuesday.TabIndex = 18;
            this.ChkBox_Tuesday.Text = "Tue";
            this.ChkBox_Tuesday.UseVisualStyleBackColor = false;
            this.ChkBox_Tuesday.Click += new System.EventHandler(this.ChkBox_Weeks_Click);
            this.ChkBox_Tuesday.CheckedChanged += new System.EventHandler(this.ChkBoxWeeks_CheckedChanged);
            // 
            // ChkBox_Monday
            // 
            this.ChkBox_Monday.AutoSize = true;
            this.ChkBox_Monday.BackColor = System.Drawing.Color.Transparent;
            this.ChkBox_Monday.Checked = true;
            this.ChkBox_Monday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBox_Monday.Font = new System.Drawing.Font(strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ChkBox_Monday.Location = new System.Drawing.Point(11, 4);
            this.ChkBox_Monday.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ChkBox_Monday.Name = "ChkBox_Monday";
            this.ChkBox_Monday.Size = new System.Drawing.Size(49, 19);
            this.ChkBox_Monday.TabIndex = 17;
            this.ChkBox_Monday.Text = "Mon";
            this.ChkBox_Monday.UseVisualStyleBackColor = false;
            this.ChkBox_Monday.Click += new System.EventHandler(this.ChkBox_Weeks_Click);
            this.ChkBox_Monday.CheckedChanged += new System.EventHandler(this.ChkBoxWeeks_CheckedChanged);
            // 
            // chkDaily
            // 
            this.chkDaily.AutoSize = true;
            this.chkDaily.BackColor = System.Drawing.Color.Transparent;
            this.chkDaily.Checked = true;
            this.chkDaily.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDaily.Font = new System.Drawing.Font(strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkDaily.Location = new System.Drawing.Point(20, 12);
            this.chkDaily.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chkDaily.Name = "chkDaily";
            this.chkDaily.Size = new System.Drawing.Size(108, 19);
            this.chkDaily.TabIndex = 16;
            this.chkDaily.Text = "Daily Schedule";
            this.chkDaily.UseVisualStyleBackColor = false;
            this.chkDaily.Click += new System.EventHandler(this.chkDaily_Click);
            this.chkDaily.CheckedChanged += new System.EventHandler(this.chkDaily_CheckedChanged);
            // 
            // panelSch1
            // 
            this.panelSch1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSch1.BackColor = System.Drawing.Color.FromArgb(235, 239, 246);
            this.panelSch1.Controls.Add(this.pictureBox1_ToHide);
            this.panelSch1.Controls.Add(this.DTPicker);
            this.panelSch1.Controls.Add(this.label11);
            this.panelSch1.Font = new System.Drawing.Font(strFontName, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.panelSch1.Location = new System.Drawing.Point(1, 113);
            this.panelSch1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panelSch1.Name = "panelSch1";
            this.panelSch1.Size = new System.Drawing.Size(540, 47);
            this.panelSch1.TabIndex = 10;
            // 
            // pictureBox1_ToHide
            // 
            this.pictureBox1_ToHide.BackColor = System.Drawing.Color.White;
            this.pictureBox1_ToHide.Location = new System.Drawing.Point(218, 17);
            this.pictureBox1_ToHide.Name = "pictureBox1_ToHide";
            this.pictureBox1_ToHide.Size = new System.Drawing.Size(20, 17);
            this.pictureBox1_ToHide.TabIndex = 33;
            this.pictureBox1_ToHide.TabStop = false;
            // 
            // DTPicker
            // 
            this.DTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.DTPicker.Location = new System.Drawing.Point(140, 15);
            this.DTPicker.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.DTPicker.Name = "DTPicker";
            this.DTPicker.ShowUpDown = true;
            this.DTPicker.Size = new System.Drawing.Size(100, 21);
            this.DTPicker.TabIndex = 32;
            this.DTPicker.Value = new System.DateTime(2012, 7, 19, 23, 45, 0, 0);
            this.DTPicker.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DTPicker_MouseDown);
            this.DTPicker.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DTPicker_KeyUp);
            this.DTPicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DTPicker_KeyPress);
            this.DTPicker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DTPicker_MouseUp);
            this.DTPicker.EnabledChanged += new System.EventHandler(this.DTPicker_EnabledChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(16, 18);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(105, 15);
            this.label11.TabIndex = 31;
            this.label11.Text = "Backup start time:";
            // 
            // listview_SchControl
            // 
            this.listview_SchControl.ChkSelectAll = false;
            this.listview_SchControl.ContextMenuStrip = this.Menu_ManageSchList;
            this.listview_SchControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listview_SchControl.Font = new System.Drawing.Font(strFontName, 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.listview_SchControl.Location = new System.Drawing.Point(0, 0);
            this.listview_SchControl.Name = "listview_SchControl";
            this.listview_SchControl.Size = new System.Drawing.Size(539, 96);
            this.listview_SchControl.TabIndex = 34;
            // 
            // SchControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.Controls.Add(this.panelSch6);
            this.Controls.Add(this.panelSch5);
            this.Controls.Add(this.panelSch4);
            this.Controls.Add(this.panelSch3);
            this.Controls.Add(this.panelSch2);
            this.Controls.Add(this.panelSch1);
            this.Font = new System.Drawing.Font(strFontName, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "SchControl";
            this.Size = new System.Drawing.Size(549, 501);
            this.Load += new System.EventHandler(this.SchControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SchControl_Paint);
            this.Resize += new System.EventHandler(this.SchControl_Resize);
            this.panelSch6.ResumeLayout(false);
            this.panelSch6.PerformLayout();
            this.Menu_ManageSchList.ResumeLayout(false);
            this.panelSch5.ResumeLayout(false);
            this.panelSch5.PerformLayout();
            this.panelSch4.ResumeLayout(false);
            this.panelSch4.PerformLayout();
            this.panelSch3.ResumeLayout(false);
            this.panelSch3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2_ToHide)).EndInit();
            this.panelSch2.ResumeLayout(false);
            this.panelSch2.PerformLayout();
            this.Panel_DaysCheckBox.ResumeLayout(false);
            this.Panel_DaysCheckBox.PerformLayout();
            this.panelSch1.ResumeLayout(false);
            this.panelSch1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1_ToHide)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

    
}
