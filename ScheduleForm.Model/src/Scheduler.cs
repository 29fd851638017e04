/*
 * Works out next run times for schedules, reads schedule records from scheduleData.txt, picks the
 * next free record number, checks mail addresses and proposes a random default run time.
 * Sch_Build_Date hands non-immediate modes to DaysAdd, which uses SchSortBuildDate to turn date
 * and time strings into digit strings that are compared as Int64 values. The record methods build
 * their file path from the application path plus the IBCOMMON folder. Most methods catch
 * exceptions and return an empty string, 0 or a fallback value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using obrovex;



namespace ScheduleForm.Model
{
	public class Scheduler
	{
		
		/// <summary>
		/// Holds the last result built by Sch_Build_Date.
		/// </summary>
		string NxtSchDate = "";
		string CurrentDate = "";
		string CurrentTime = "";
		DateTime m_DTPicker = new DateTime();
		string sApppath = "";
		string IBCOMMON = "";
		
		public Scheduler(string path)
		{
			sApppath = path;
			// The resource value is used as the subfolder under the application path that holds
			// scheduleData.txt.
			this.IBCOMMON = ResourceDictionary.Resources.GetResource("IBCOMMON");
			
		}
		//Fetches the build date
		public string Sch_Build_Date(string mode, DateTime dtvalue, DateTime timevalue)
		{
			checked
			{
				
				string result;
				try
				{
					//Immediate,Future date,Hourly,Daily,Monthly
					if (mode.CompareTo("Immediate") == 0)
					{
						// Return format follows DateTimePicker control input format
                        this.NxtSchDate = DateTime.Now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern) + " " + DateTime.Now.ToString("H:mm:ss tt", new CultureInfo("en-US"));
					}
					else
					{
						//If mode is Daily or week or hourly or weekly
						this.NxtSchDate = this.DaysAdd(mode, dtvalue, timevalue);
					}

				}
				catch (Exception)
				{
					// Any exception, such as a null mode, gives an empty string.
					result = "";
					return result;
				}
				return this.NxtSchDate;
			}
		}
		
		//Calculates the next schedule time based on the modes
		public string DaysAdd(string mode, DateTime dtvalue, DateTime timevalue)
		{
			checked
			{
				// sval starts as the chosen date with the chosen time in en-US 12-hour form; the
				// Monthly mode keeps it when that moment has not yet passed.
				DateTime dt = dtvalue.Date;
				string sval = dt.ToShortDateString() + " " + timevalue.ToString("h:mm:ss tt", new CultureInfo("en-US"));
				
				TimeSpan timevalue2 = timevalue.TimeOfDay;
				// Rebuilding the span drops fractional seconds, so ts.ToString() gives plain
				// hh:mm:ss such as 09:30:00.
				TimeSpan ts = new TimeSpan(timevalue2.Hours, timevalue2.Minutes, timevalue2.Seconds);
				string sttm;
				string csdate;
				try
				{
					// A "/" in a custom format prints the culture's date separator, which
					// SchSortBuildDate strips, so sttm and csdate become yyyyMMddHHmmss digits
					// whose numeric order matches time order.
					sttm = this.SchSortBuildDate(dt.Date.ToString("yyyy/MM/dd"));
					sttm += this.SchSortBuildDate(ts.ToString());
					csdate = this.SchSortBuildDate(DateTime.Now.ToString("yyyy/MM/ddHH:mm:ss"));
					
					if (mode.CompareTo("Monthly") == 0)
					{
						
						// If now is past the chosen moment, the run moves one month on from the
						// chosen date; AddMonths clamps the day, so day 31 becomes day 30 in a
						// 30-day month.
						if (Convert.ToInt64(csdate) > Convert.ToInt64(sttm))
						{
							dtvalue = dt.AddMonths(1);
							DateTime dtAddMonths = dtvalue;
                            sval = dtAddMonths.ToShortDateString() + " " + Convert.ToDateTime(ts.ToString()).ToString("h:mm:ss tt", new CultureInfo("en-US"));
						}
					}
					else if (mode.CompareTo("Hourly") == 0)
					{
						//This is for hourly case
						string sttime;
						string chtmhour;
						// Only times of day are compared here. "H" drops the hour's leading zero,
						// but Int64 parsing ignores it anyway: 9:05:00 gives 90500 and 09:30:00
						// gives 93000.
						sttime = this.SchSortBuildDate(ts.ToString());
						chtmhour = this.SchSortBuildDate(DateTime.Now.ToString("H:mm:ss"));
						
						DateTime dtHour = DateTime.Now;
                        sval = dtHour.ToShortDateString() + " " + timevalue.ToString("h:mm:ss tt", new CultureInfo("en-US"));
						// Once today's chosen time has passed, the run is one hour from now,
						// keeping the current minutes rather than the chosen ones.
						if (Convert.ToInt64(chtmhour) > Convert.ToInt64(sttime))
						{
							DateTime sHr = DateTime.Now.AddHours(1.0);
							sval = sHr.ToShortDateString() + " " + sHr.ToString("h:mm:ss tt", new CultureInfo("en-US"));
						}
					}
					else
					{
						// Any other mode is read as weekday digits, commas optional, where 1 is
						// Sunday and 7 is Saturday because DayOfWeek counts from 0; "2,4,6" means
						// Monday, Wednesday and Friday.
						bool VarTemp = false;
						DateTime cDate = DateTime.Now;
                        sval = cDate.ToString("MM/d/yyyy") + " " + Convert.ToDateTime(ts.ToString()).ToString("h:mm:ss tt", new CultureInfo("en-US"));
						
						// Both sides are today's date with an H:mm time, so this check works to
						// the minute: if the chosen minute has passed, the search starts tomorrow,
						// otherwise today.
						string sSch_tm = this.SchSortBuildDate(DateTime.Now.ToString("yyyy/MM/dd") + Convert.ToDateTime(ts.ToString()).ToString("H:mm"));
						string sCh_time = this.SchSortBuildDate(DateTime.Now.ToString("yyyy/MM/ddH:mm"));
						
						if (Convert.ToInt64(sCh_time) > Convert.ToInt64(sSch_tm))
						{
							DateTime dtNow = DateTime.Now;
							DateTime cnt_dt = dtNow.AddDays(1.0);
							dtvalue = cnt_dt.Date;
						}
						else
						{
							dtvalue = DateTime.Now;
						}

                        string val = mode.Replace(",", "");
						for (int i = 0; i < val.Length; i++)
						{
                            string rSch_date = val.Substring(i, 1);
							
							// A non-digit character makes Convert.ToInt16 throw, which ends the
							// method with an empty string.
							if (((int)dtvalue.DayOfWeek) + 1 == Convert.ToInt16(rSch_date))
							{
								VarTemp = true;
								DateTime dtval = dtvalue.Date;
                                sval = dtval.ToString("M/d/yyyy") + " " + timevalue.ToShortTimeString();
                                DateTime dtday = dtvalue.Date;
                                sval = dtday.ToShortDateString() + " " + Convert.ToDateTime(ts.ToString()).ToString("h:mm:ss tt", new CultureInfo("en-US"));
								break;
							}
						}
						
						if (!VarTemp)
						{
							// Steps forward one day at a time, up to seven days, until the weekday
							// is in the list. Starting Thursday (digit 5) with list "2", it passes
							// 6, 7 and 1 and lands on Monday after four steps. If no day matches,
							// as with digits 0, 8 or 9, sval keeps today's date set above.
							for (int col = 1; col <= 7; col++)
							{
								bool brk = false;
								
								for (int i2 = 0; i2 < val.Length; i2++)
								{
                                    string sDate = val.Substring(i2, 1);
									
									if (((int)dtvalue.DayOfWeek) + 1 == Convert.ToInt16(sDate))
									{
                                        DateTime dtDayOfWeek = dtvalue.Date;
                                        sval = dtDayOfWeek.ToString("M/d/yyyy") + " " + timevalue.ToLongTimeString();
                                        sval = dtvalue.ToShortDateString() + " " + Convert.ToDateTime(ts.ToString()).ToString("h:mm:ss tt", new CultureInfo("en-US"));
										brk = true;
										break;
									}
								}
								
								if (brk)
								{
									break;
								}
								
								dtvalue = dtvalue.AddDays(1.0);
							}
						}
					}
				}
				catch (Exception)
				{
					string result = "";
					return result;
				}
				return sval;
			}
		}
		
		// Removes the date and time separators
		public string SchSortBuildDate(string date)
		{
			string val = "";
			try
			{
                // Culture separators go first, then literal '-' and ':', so "09:30:00" becomes
                // "093000". Spaces stay, and null input returns an empty string.
                val = date.Replace(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator, "");
				val = val.Replace("-", "");
                val = val.Replace(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator, "");
				val = val.Replace(":", "");
			}
			catch (Exception)
			{
				return "";
			}
			return val;
		}
		
		public int GetTotalSchRecords()
		{
			int totalrecords = 0;
			// Counts every line, including the first. A missing file throws to the caller, since
			// nothing is caught here.
			String[] confilerecords = System.IO.File.ReadAllLines(sApppath + @"\" + IBCOMMON + @"\scheduleData.txt");
			totalrecords = confilerecords.Length;
			return totalrecords;
		}
		
		// for getting the schdule records
		public List<string> GetSchListItems()
		{
			List<string> SchRefreshList = new List<string>();
			int TotalRecords = 0;
			try
			{
				// Lines are kept in file order; if reading fails partway, the lines read so far
				// are returned.
				StreamReader sr = new StreamReader(sApppath + @"\" + IBCOMMON + @"\scheduleData.txt");
				string schcontent;
				while ((schcontent = sr.ReadLine()) != null)
				{
					SchRefreshList.Add(schcontent);
                    TotalRecords++;
				}
				sr.Close();
			}
			catch (Exception)
			{
				return SchRefreshList;
			}
			return SchRefreshList;
		}
		//Lowest free record number for getting report number
		public int GetNewSchRecordNo()
		{
			checked

			{
				int count = 0;
				int reporselect = 1;
				int i = 0;
				int j = 0;
				int l_nSelectedRepo_no;
				List<string> SchRefreshList = new List<string>();
				try
				{
					// Returns 1 when the file is absent or empty and 0 on any exception, such as a
					// line whose leading field is not a number.
					if (System.IO.File.Exists(sApppath + @"\" + IBCOMMON + @"\scheduleData.txt"))
					{
						SchRefreshList = this.GetSchListItems();
						if (SchRefreshList.Count > 0)
						{
							// The first line is skipped. Each later line starts with its record
							// number, ended by the two-backspace delimiter "\b\b".
							int[] scnt = new int[SchRefreshList.Count - 1];
							for (i = 1; i < SchRefreshList.Count; i += 1)
							{
                                string[] rptnolst = SchRefreshList[i].Split(new string[]
                                {
                                    "\b\b"
                                }, StringSplitOptions.None);
								
								scnt[i - 1] = Convert.ToInt32(rptnolst[0]);
							}
							
							// Exchange sort into ascending order, so a plain scan can find the
							// first gap.
							for (i = 0; i < SchRefreshList.Count; i++)
							{
								for (j = i + 1; j < SchRefreshList.Count - 1; j++)
								{
									if (scnt[i] > scnt[j])
									{
										l_nSelectedRepo_no = scnt[i];
										scnt[i] = scnt[j];
										scnt[j] = l_nSelectedRepo_no;
									}
								}
							}
							
							// count rises from 1 for each sorted number that matches it, and zeros
							// are skipped. The first mismatch is the free number: 1, 2, 4 gives 3,
							// and 1, 2, 3 gives 4.
							count = 1;
							for (i = 1; i < SchRefreshList.Count; i++)
							{
								if (scnt[i - 1] != 0)
								{
									if (scnt[i - 1] != count)
									{
										break;
									}
									count++;
								}
							}
							
							reporselect = count;
						}
						
					}
					return reporselect;
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}
		
		// Checking of the mailid "," and ";" if multiple ids are given
		public bool ValidateMailid(string strmailid)
		{
			string[] st = null;
			strmailid = strmailid.Replace(';', ',');
			bool validateflag = true;
			st = strmailid.Split(new char[]
			{
				','
			});
			
			for (int i = 0; i < st.Length; i++)
			{
				if (!this.IsValidEmail(st[i].Trim()))
				{
					validateflag = false;
				}
			}
			return validateflag;
		}
		
		/// <summary>
		/// Set by DomainMapper while Regex.Replace runs and cleared at the start of each
		/// IsValidEmail call, so it only reflects the latest check.
		/// </summary>
		bool blnInValid = false;
		
		public bool IsValidEmail(string strIn)
		{
			blnInValid = false;
			if (String.IsNullOrEmpty(strIn))
			{
				return false;
			}
			
			// Everything after the first '@' is turned into its ASCII (IDN) form; a name that
			// IdnMapping rejects sets blnInValid instead of throwing.
			strIn = Regex.Replace(strIn, @"(@)(.+)$", this.DomainMapper, RegexOptions.None);
			if (blnInValid)
			{
				return false;
			}
			
			// Accepts a quoted local part, or one that starts and ends with a letter or digit and
			// has no double dots. The domain must be a bracketed IPv4 address or dotted labels
			// ending in a 2 to 17 character suffix, matched case-insensitively.
			return Regex.IsMatch(strIn, @"^(?(\"")(\""[^\""]+?\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" + @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$", RegexOptions.IgnoreCase);
		}
		
		private string DomainMapper(Match match)
		{
			IdnMapping idn = new IdnMapping();
			
			string domainName = match.Groups[2].Value;
			try
			{
				
				domainName = idn.GetAscii(domainName);
			}
			catch (ArgumentException)
			{
				
				blnInValid = true;
			}
            return match.Groups[1].Value + domainName;
		}
		
		public DateTime RecommendedTimeDefault()
		{
			checked
			{
				string sHours = "AM";
				DateTime d1 = DateTime.Now;
				DateTime d2 = DateTime.Now;
								
				Random MyRnd = new Random();
				try
				{
					// Convert.ToInt16 rounds, so this gives 1 to 61, which is clamped to 59; srMin
					// is then zero-padded to two digits.
					int randomvalue = Convert.ToInt16(60.0 * MyRnd.NextDouble() + 1.0);
					if (randomvalue > 59)
					{
						randomvalue = 59;
					}
					if (randomvalue == 0)
					{
						randomvalue = 10;
					}
					string srMin = randomvalue.ToString();
					if (srMin.Length < 2)
					{
						srMin = "0" + srMin;
					}

					string sTime = DateTime.Now.Date.ToShortDateString() + " 06:" + srMin + ":00 AM";
					
					// d2 is 6:mm AM today and serves as the cutoff below; the string is parsed
					// with the current culture.
					d2 = Convert.ToDateTime(sTime);
					
					// Rounds to 1 through 13. Hours 7 to 11 become PM times and 1 to 6 become AM
					// times; 12 and 13 leave d1 at the current moment.
					int hour = Convert.ToInt16(12.0 * MyRnd.NextDouble() + 1.0);
					if (hour > 6 && hour < 12)
					{
						sHours = "PM";
						if (hour == 12)
						{
							hour--;
						}
						sTime = DateTime.Now.Date.ToShortDateString() + " " + hour + ":" + srMin + ":00 " + sHours;
						d1 = Convert.ToDateTime(sTime);
					}
					else if (hour <= 6)
					{
						sHours = "AM";
						sTime = DateTime.Now.Date.ToShortDateString() + " " + hour + ":" + srMin + ":00 " + sHours;
						d1 = Convert.ToDateTime(sTime);
					}
					else if (hour == 12)
					{
						sHours = "PM";
					}

	                if (d1.CompareTo(DateTime.Now) < 0)
					{
						
						DateTime dtHr = DateTime.Now;
						// After today's 6:mm AM cutoff, the same clock time tomorrow is used.
						if (dtHr.CompareTo(d2) > 0)
						{
							d1 = d1.AddDays(1.0);
							return d1;
						}
						else
						{
							DateTime dtOneHourAdd = DateTime.Now;
							DateTime dtHour = dtOneHourAdd.AddHours(1.0);
							string strcurr_hr = dtHour.ToString("%h");
							int curr_hr = Convert.ToInt16(strcurr_hr);
							
							// curr_hr is the 12-hour clock hour one hour from now, so this rounds
							// to a value from curr_hr to 7; at 3:20 AM, curr_hr is 4 and the pick
							// falls between 4 and 7.
							hour = Convert.ToInt16((6 - curr_hr + 1) * MyRnd.NextDouble() + curr_hr);
							
							if (hour > 12)
							{
								sHours = "PM";
								hour -= 12;
								if (hour == 6)
								{
									hour--;
								}
							}
							else if (hour < 12)
							{
								sHours = "AM";
							}
							else if (hour == 12)
							{
								sHours = "PM";
							}
							sTime = DateTime.Now.Date.ToShortDateString() + " " + hour + ":" + srMin + ":00 " + sHours;
							
							d1 = Convert.ToDateTime(sTime);

	                        return d1;
						}
					}

	                return d1;
				}
				catch (Exception)
				{
					// On a parse failure, d1 as set so far, at first the current moment, is
					// returned.
					return d1;
				}
			}
		}
	}
}
