/*
 * Reads and writes key/value pairs in Windows INI files through the kernel32 profile functions,
 * naming the file on every call; the class itself holds no state.
 */
using System.Runtime.InteropServices;
using System.Text;



namespace ScheduleForm.Model
{
	public class IniFile
	{
		
		[DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
		
		
		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
		
		
		public void IniWriteValue(string Section, string Key, string Value, string path)
		{
			IniFile.WritePrivateProfileString(Section, Key, Value, path);
		}
		
		
		public string IniReadValue(string Section, string Key, string path)
		{
			// The buffer holds 255 characters and the default is empty, so a missing section or
			// key reads as an empty string and longer values come back cut short.
			StringBuilder temp = new StringBuilder(255);
			int i = IniFile.GetPrivateProfileString(Section, Key, "", temp, 255, path);
			return temp.ToString();
		}
	}
}
