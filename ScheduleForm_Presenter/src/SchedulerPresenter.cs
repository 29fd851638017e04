/*
 * Presenter that holds a view and builds its own Scheduler, IniFile and FileReadWrite helpers;
 * each public method forwards its arguments to one helper and returns that helper's result
 * unchanged, keeping no other state. The constructor's path reaches only the Scheduler, while INI
 * and text file calls take a path on each call.
 */
using System;
using System.Collections.Generic;
using ScheduleForm.Model;

namespace ScheduleForm_Presenter
{
    /// <summary>
    /// Properties the form exposes for the schedule's date and cutoff, notification flags and email
    /// address.
    /// </summary>
    public interface IView
    {
        DateTime SchDateTime { get; set; }

        DateTime CutoffTime { get; set; }

        bool DesktopNotify { get; set; }

        bool MissedBackup { get; set; }

        string EmailNotification { get; set; }
    }
    public class SchedulerPresenter
    {
        private IView m_View;
        private Scheduler m_Scheduler;
        private IniFile m_IniFile;
        private FileReadWrite m_RWFile;

        /// <summary>
        /// The view is stored as given, without a null check.
        /// </summary>
        public SchedulerPresenter(IView view, string path)
        {
            m_View = view;

            m_Scheduler = new Scheduler(path);
            m_IniFile = new IniFile();
            m_RWFile = new FileReadWrite();
        }

        /// <summary>
        /// The date and the time arrive as separate values and both go, with mode, to the
        /// Scheduler, which builds the string.
        /// </summary>
        public string pSch_Build_Date(string mode, DateTime dtvalue, DateTime timevalue)
        {
            return m_Scheduler.Sch_Build_Date(mode, dtvalue, timevalue);
        }
        /// <summary>
        /// The path is taken per call, so successive calls may write different INI files.
        /// </summary>
        public void WriteToINIFile(string Section, string Key, string Value, string path)
        {
            m_IniFile.IniWriteValue(Section, Key, Value, path);
        }

        public string ReadFromIniFile(string Section, string Key, string path)
        {
            return m_IniFile.IniReadValue(Section, Key, path);
        }

        public void WritetoTXTFile(string path, string data, bool append)
        {
            m_RWFile.WriteToFile(path, data, append);
        }

        public string ReadFromTXTFile(string path)
        {
            return m_RWFile.ReadFromFile(path);
        }

        public string ReadLine(string path)
        {
            return m_RWFile.ReadLine(path);
        }

        public List<string> GetSchListItems()
        {
            return m_Scheduler.GetSchListItems();
        }

        public int GetNewSchRecordNo()
        {
            return m_Scheduler.GetNewSchRecordNo();
        }

        public bool ValidateMailid(string strmailid)
        {
            return m_Scheduler.ValidateMailid(strmailid);
        }

        public DateTime RecommendedTimeDefault()
        {
            return m_Scheduler.RecommendedTimeDefault();
        }

        public string SchSortBuildDate(string date)
        {
            return m_Scheduler.SchSortBuildDate(date);
        }
    }
}
