/*
 * Reads and writes whole text files as UTF-16 (Encoding.Unicode). Each call opens a new writer or
 * reader, uses it once, then closes and disposes it before returning, so the two fields keep
 * nothing useful between calls.
 */
using System.Text;

namespace ScheduleForm.Model
{
	public class FileReadWrite
	{
		System.IO.StreamWriter m_TextWriter;
		System.IO.StreamReader m_TextReader;
		
		
		/// <summary>
		/// When append is false the file is created or truncated; when true, text goes at its end.
		/// Either way data is followed by a line terminator.
		/// </summary>
		public void WriteToFile(string path, string data, bool append)
		{
			
			
			if (!append)
			{
				this.m_TextWriter = new System.IO.StreamWriter(path, false, Encoding.Unicode);
			}
			else
			{
				this.m_TextWriter = new System.IO.StreamWriter(path, true, Encoding.Unicode);
			}
			this.m_TextWriter.WriteLine(data);
			this.m_TextWriter.Close();
			this.m_TextWriter.Dispose();
		}
		
		
		public string ReadFromFile(string path)
		{
			
			
			// A missing file gives an empty string instead of an exception.
			string strdata = "";
			if (System.IO.File.Exists(path))
			{
				this.m_TextReader = new System.IO.StreamReader(path, Encoding.Unicode);
				strdata = this.m_TextReader.ReadToEnd();
				this.m_TextReader.Close();
				this.m_TextReader.Dispose();
			}
			
			return strdata;
		}
		
		
		public string ReadLine(string path)
		{
			
			
			string strdata = "";
			if (System.IO.File.Exists(path))
			{
				this.m_TextReader = new System.IO.StreamReader(path, Encoding.Unicode);
				// Only the first line is returned; an existing empty file makes ReadLine return
				// null, so callers can get null here.
				strdata = this.m_TextReader.ReadLine();
				this.m_TextReader.Close();
				this.m_TextReader.Dispose();
			}
			return strdata;
		}
	}
}
