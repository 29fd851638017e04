// Stand-in for the external backup engine that EVSLaunch.ExecuteCmd starts (idputil_300.exe in
// edition 2, ibputil_100.exe in edition 3, idwutil_600.exe for the pre-check): the real engine
// can't be had. It does the operations the portable editions send it (backup, restore, version
// info, quota, string-encode) on the folder that stands for the account's storage (the
// --portable-dest the command names) and writes its output and error files in the forms
// Backup.BackupOutputParser, EVSError.ParseEVSErrors and the 004 readers parse.
//
// Storage: remote paths are the storage's own paths. The account's storage is the folder above
// --portable-dest (the computer's folder); a remote path inside it is used as it is, any other is
// taken relative to it ("/COMP/home/u/a.txt"). The current copy of a file lives at its path; the
// older versions of <pd>/P live in <pd>/.evs/versions/P/<n> (n = 1, 2, ...), so the current copy
// is version (count of older ones + 1). Copies are made in <pd>/.evs/tmp and moved into place; a
// copy that a killed run left there is deleted when the next run starts on the storage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace EngineStub
{
    static class Program
    {
        const string EVS = ".evs";
        const string IBVER = "_IBVER";
        const int CHUNK = 1 << 20;

        static Dictionary<string, string> Options = new Dictionary<string, string>();
        static List<string> Positional = new List<string>();
        static string OutFile = "", ErrFile = "", CancelFile = "", BWFile = "";
        static string Account = "", TempFile = "";
        static long TransferTotal, ListTotal;
        static DateTime Started = DateTime.Now;

        class CancelException : Exception { }

        static int Main(string[] args)
        {
            // Mono splits the "\r"-separated launch line at every blank and drops the quotes, so
            // the three values are cut back out of the joined text by their prefixes.
            string line = string.Join(" ", args);
            string cmdFile = Between(line, "--utf8-cmd=", " --password-file=").Trim('"');
            string password = Between(line, "--password-file=", " --pvt-key=");
            int k = line.IndexOf(" --pvt-key=");
            string pvtKey = k < 0 ? "" : line.Substring(k + " --pvt-key=".Length);
            try
            {
                foreach (string raw in File.ReadAllText(Native(cmdFile), Encoding.UTF8).Split('\n'))
                {
                    string item = raw.Trim('\r', '\uFEFF');
                    if (item == "")
                        continue;
                    if (!item.StartsWith("--"))
                        Positional.Add(item);
                    else if (item.IndexOf('=') > 0)
                        Options[item.Substring(0, item.IndexOf('='))] = item.Substring(item.IndexOf('=') + 1);
                    else
                        Options[item] = null;
                }
                if (Options.ContainsKey("--string-encode"))
                {
                    string outFile = Native(Opt("--out-file"));
                    Directory.CreateDirectory(Path.GetDirectoryName(outFile));
                    File.WriteAllText(outFile, Encode(Options["--string-encode"]), new UTF8Encoding(false));
                    return 0;
                }
                OutFile = Native(Opt("--o"));
                ErrFile = Native(Opt("--e"));
                CancelFile = Native(Opt("--chk-cancel"));
                BWFile = Native(Opt("--bw-file"));
                // The caller waits for the output file before anything else, so it is made first.
                if (OutFile != "")
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(OutFile));
                    File.WriteAllText(OutFile, "");
                }
                string module = Positional.FirstOrDefault(p => p.Contains("::home")) ?? "";
                string user = module.Contains("@") ? module.Substring(0, module.IndexOf('@')) : "";
                if (Options.ContainsKey("--encode"))
                {
                    password = Decode(password);
                    pvtKey = Decode(pvtKey);
                }
                string[] acc = user == "" ? null : FindAccount(user);
                string refusal = CheckAccount(acc, password, pvtKey);
                if (refusal == null && Options.ContainsKey("--portable-dest"))
                    SetStorage(user);
                if (module == "")
                    Error("idevs: no account given: syntax or usage error");
                else if (refusal != null)
                    Error("idevs: " + refusal);
                else if (Options.ContainsKey("--get-quota"))
                    Quota(user, acc);
                else if (Options.ContainsKey("--version-info") && Account != "")
                    Versions(Remote(module));
                else if (Options.ContainsKey("--type") && Account != "" && Positional.Count == 2)
                {
                    if (Positional[0] == module)
                        Restore(Remote(module), Norm(Positional[1]), !Options.ContainsKey("--no-relative"));
                    else
                        Backup(Norm(Positional[0]), Remote(module), acc);
                }
                else
                    Error("idevs: operation not supported by this engine: syntax or usage error");
            }
            catch (CancelException)
            {
            }
            catch (Exception ex)
            {
                Error("idevs: failed: " + ex.Message);
            }
            finally
            {
                if (TempFile != "" && File.Exists(TempFile))
                    File.Delete(TempFile);
            }
            return 0;
        }

        #region Command line

        static string Opt(string name)
        {
            string v;
            return Options.TryGetValue(name, out v) && v != null ? v : "";
        }

        static string Between(string text, string start, string end)
        {
            int i = text.IndexOf(start);
            if (i < 0)
                return "";
            i += start.Length;
            int j = text.IndexOf(end, i);
            return j < 0 ? text.Substring(i) : text.Substring(i, j - i);
        }

        /// <summary>
        /// The form a value takes after Mono's argument split: out of quotes a backslash escapes
        /// the next character and blanks separate arguments (joined again with one space); inside
        /// quotes only \\ and \" are escapes. A plain password or key is compared as it was sent
        /// and in this form.
        /// </summary>
        static string ArgForm(string s, bool quoted)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length && (!quoted || s[i + 1] == '\\' || s[i + 1] == '"'))
                    i++;
                sb.Append(s[i]);
            }
            return quoted ? sb.ToString() : string.Join(" ", sb.ToString().Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        // The string-encode result: the UTF-8 bytes XORed with a fixed key, in hex, so that it
        // passes the launch line unchanged. Only this engine decodes it (with --encode).
        static readonly byte[] KEY = Encoding.ASCII.GetBytes("evs-stand-in");

        static string Encode(string plain)
        {
            byte[] b = Encoding.UTF8.GetBytes(plain);
            var sb = new StringBuilder();
            for (int i = 0; i < b.Length; i++)
                sb.Append((b[i] ^ KEY[i % KEY.Length]).ToString("x2"));
            return sb.ToString();
        }

        static string Decode(string encoded)
        {
            try
            {
                byte[] b = new byte[encoded.Length / 2];
                for (int i = 0; i < b.Length; i++)
                    b[i] = (byte)(Convert.ToByte(encoded.Substring(2 * i, 2), 16) ^ KEY[i % KEY.Length]);
                return encoded.Length % 2 == 0 ? Encoding.UTF8.GetString(b) : null;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region Account

        /// <summary>
        /// The account line (user, email, password, keytype, pvtkey, status, plan, quota_bytes)
        /// from STUB_ACCOUNTS_FILE, else accounts.txt beside this program.
        /// </summary>
        static string[] FindAccount(string user)
        {
            string file = Environment.GetEnvironmentVariable("STUB_ACCOUNTS_FILE");
            if (string.IsNullOrEmpty(file))
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt");
            if (!File.Exists(file))
                return null;
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string[] c = line.Split('\t');
                if (!line.StartsWith("#") && c.Length >= 8 && string.Equals(c[0].Trim(), user, StringComparison.OrdinalIgnoreCase))
                    return c;
            }
            return null;
        }

        static string CheckAccount(string[] acc, string password, string pvtKey)
        {
            if (acc == null || password == null || (password != acc[2] && password != ArgForm(acc[2], false)))
                return "username or password mismatch";
            switch (acc[5].Trim().ToLower())
            {
                case "cancelled": return "account has been cancelled";
                case "expired": return "account has been expired";
                case "maintenance": return "account is under maintenance";
            }
            if (acc[3].Trim() == "PRIVATE" && (pvtKey == null || (pvtKey != acc[4] && pvtKey != ArgForm(acc[4], true))))
                return "encryption verification failed";
            return null;
        }

        #endregion

        #region Paths

        /// <summary>A path as this machine takes it: "/" separators, and no drive letter (as MONO_IOMAP).</summary>
        static string Native(string p)
        {
            p = (p ?? "").Replace('\\', '/');
            return p.Length >= 2 && p[1] == ':' && char.IsLetter(p[0]) ? p.Substring(2) : p;
        }

        static string Norm(string p)
        {
            p = Native(p);
            while (p.Contains("//"))
                p = p.Replace("//", "/");
            return p.Length > 1 ? p.TrimEnd('/') : p;
        }

        static string Remote(string module)
        {
            int i = module.IndexOf("::home");
            return Norm("/" + module.Substring(i + "::home".Length));
        }

        /// <summary>Where a remote path lives: inside the account's storage as it is, else under it.</summary>
        static string Locate(string remote)
        {
            string r = Norm(remote);
            return r == Account || r.StartsWith(Account + "/") ? r : Norm(Account + "/" + r);
        }

        /// <summary>The computer's folder (first folder under the account) holding a stored file.</summary>
        static string StoreRoot(string location)
        {
            string rel = location.Length > Account.Length ? location.Substring(Account.Length + 1) : "";
            int i = rel.IndexOf('/');
            return i < 0 ? Account : Account + "/" + rel.Substring(0, i);
        }

        static string VersionDir(string location)
        {
            string root = StoreRoot(location);
            return root + "/" + EVS + "/versions" + location.Substring(root.Length);
        }

        static List<string> OldVersions(string location)
        {
            string dir = VersionDir(location);
            if (!Directory.Exists(dir))
                return new List<string>();
            return Directory.GetFiles(dir).Where(f => Path.GetFileName(f).All(char.IsDigit))
                                          .OrderBy(f => long.Parse(Path.GetFileName(f))).ToList();
        }

        /// <summary>
        /// Sets the account's storage from --portable-dest and notes it for the user, since a
        /// quota request names no storage.
        /// </summary>
        static void SetStorage(string user)
        {
            string pd = Norm(Opt("--portable-dest"));
            Account = pd.LastIndexOf('/') > 0 ? pd.Substring(0, pd.LastIndexOf('/')) : pd;
            if (Opt("--temp") != "")
                File.WriteAllText(StorageNote(user), pd);
            ClearLeftovers();
        }

        /// <summary>
        /// Deletes the copies that an earlier run, killed before it could, left in the temporary
        /// folders of the account's storage: each copy is named after the process that made it.
        /// </summary>
        static void ClearLeftovers()
        {
            if (!Directory.Exists(Account))
                return;
            foreach (string tmp in Directory.GetDirectories(Account).Select(d => d + "/" + EVS + "/tmp").Where(Directory.Exists))
            {
                foreach (string f in Directory.GetFiles(tmp))
                {
                    int pid;
                    if (!int.TryParse(Path.GetFileName(f).Split('-')[0], out pid) || !Running(pid))
                        File.Delete(f);
                }
            }
        }

        static bool Running(int pid)
        {
            try
            {
                return !System.Diagnostics.Process.GetProcessById(pid).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        static string StorageNote(string user)
        {
            return Norm(Opt("--temp")) + "/evs-storage-" + user + ".txt";
        }

        /// <summary>Bytes stored under a folder (current copies and versions) and its current files.</summary>
        static long Used(string folder, out long files)
        {
            files = 0;
            long bytes = 0;
            if (!Directory.Exists(folder))
                return 0;
            foreach (string f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                bytes += new FileInfo(f).Length;
                if (!f.Substring(folder.Length).Split('/').Contains(EVS))
                    files++;
            }
            return bytes;
        }

        /// <summary>The files a list entry stands for: the file, or every file under the folder.</summary>
        static IEnumerable<KeyValuePair<string, string>> Expand(string entry, string path)
        {
            if (!Directory.Exists(path))
                return new[] { new KeyValuePair<string, string>(entry, path) };
            return Directory.GetFiles(path, "*", SearchOption.AllDirectories)
                            .Where(f => !f.Substring(path.Length).Split('/').Contains(EVS))
                            .Select(f => new KeyValuePair<string, string>(entry.TrimEnd('/') + f.Substring(path.Length), f));
        }

        static List<string> ReadList()
        {
            string list = Native(Opt("--files-from"));
            if (!File.Exists(list))
                return new List<string>();
            return File.ReadAllText(list).Split('\r', '\n').Select(l => l.Trim('\uFEFF')).Where(l => l.Trim() != "").ToList();
        }

        #endregion

        #region Output

        static void Output(string text)
        {
            if (OutFile != "")
                File.AppendAllText(OutFile, text + "\r\n", new UTF8Encoding(false));
        }

        static void Error(string text)
        {
            if (ErrFile != "")
                File.AppendAllText(ErrFile, text + "\n", new UTF8Encoding(false));
        }

        static string Attr(string s)
        {
            return s.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        static string Time(DateTime t)
        {
            return t.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        static void Progress(string fname, long size, long done, string type, int version)
        {
            double secs = Math.Max((DateTime.Now - Started).TotalSeconds, 0.001);
            int per = done >= size ? 100 : (int)Math.Min(99, done * 100 / Math.Max(size, 1));
            Output("<item fname=\"" + Attr(fname) + "\" size=\"" + size + "\" per=\"" + per + "%\" rate_trf=\"" +
                   (TransferTotal / 1024.0 / secs).ToString("0.00", CultureInfo.InvariantCulture) + "kB/s\" trf_type=\"" + type +
                   "\" tot_sz=\"" + ListTotal + "\" tottrf_sz=\"" + TransferTotal + "\" file_ver=\"" + version + "\"/>");
        }

        /// <summary>The per-file error line; ParseEVSErrors takes the name from between the brackets.</summary>
        static void FileError(string path, Exception ex)
        {
            if (ex is UnauthorizedAccessException)
                Error("idevs: open [" + path + "]: Permission denied (13)");
            else if (ex is PathTooLongException)
                Error("idevs: open [" + path + "]: File name too long (36)");
            else if (ex is FileNotFoundException || ex is DirectoryNotFoundException)
                Error("idevs: stat [" + path + "]: No such file or directory (2)");
            else if ((ex.HResult & 0xFFFF) == 112 || (ex.HResult & 0xFFFF) == 39)
                Error("idevs: write [" + path + "]: not enough free space on device");
            else
                Error("idevs: IOERROR [" + path + "]: " + ex.Message);
        }

        #endregion

        #region Transfer

        /// <summary>
        /// A "1" in the cancel file stops the run; a bandwidth file holding "-1" pauses it. Returns
        /// the share of the full pace, in percent, that the bandwidth file allows (100: no limit).
        /// </summary>
        static int CheckCancel()
        {
            do
            {
                if (ReadFlag(CancelFile) == "1")
                    throw new CancelException();
                string bw = ReadFlag(BWFile);
                int share;
                if (bw != "-1")
                    return int.TryParse(bw, out share) && share > 0 && share < 100 ? share : 100;
                Thread.Sleep(500);
            } while (true);
        }

        static string ReadFlag(string file)
        {
            try
            {
                return file != "" && File.Exists(file) ? File.ReadAllText(file).Replace("\0", "").Trim() : "";
            }
            catch
            {
                return "";
            }
        }

        static bool SameContent(string a, string b)
        {
            if (!File.Exists(b) || new FileInfo(a).Length != new FileInfo(b).Length)
                return false;
            using (var fa = File.OpenRead(a))
            using (var fb = File.OpenRead(b))
            {
                byte[] ba = new byte[65536], bb = new byte[65536];
                int n;
                while ((n = fa.Read(ba, 0, ba.Length)) > 0)
                {
                    if (fb.Read(bb, 0, n) != n || !ba.Take(n).SequenceEqual(bb.Take(n)))
                        return false;
                }
            }
            return true;
        }

        /// <summary>Copies src to a temporary file beside dest's store, with progress lines, then into place.</summary>
        static void Copy(string src, string temp, string fname, long size, string type, int version)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(temp));
            TempFile = temp;
            long done = 0;
            var pace = System.Diagnostics.Stopwatch.StartNew();
            using (var input = File.OpenRead(src))
            using (var output = File.Create(temp))
            {
                byte[] buf = new byte[CHUNK];
                int n;
                while ((n = input.Read(buf, 0, buf.Length)) > 0)
                {
                    int share = CheckCancel();
                    output.Write(buf, 0, n);
                    done += n;
                    TransferTotal += n;
                    if (done < size)
                        Progress(fname, size, done, type, version);
                    // At a share of p percent each chunk takes 100/p times as long as it took.
                    if (share < 100)
                        Thread.Sleep(TimeSpan.FromTicks(pace.Elapsed.Ticks * (100 - share) / share));
                    pace.Restart();
                }
            }
            File.SetLastWriteTime(temp, File.GetLastWriteTime(src));
        }

        static void Place(string temp, string dest)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(dest));
            if (File.Exists(dest))
                File.Delete(dest);
            File.Move(temp, dest);
            TempFile = "";
        }

        /// <summary>
        /// Backs up the files of --files-from, each taken relative to the local source root, into
        /// the remote destination. A changed file's previous copy becomes its newest older version
        /// unless --no-versions (thumbnails keep none); a file past the account's quota is skipped.
        /// </summary>
        static void Backup(string source, string dest, string[] acc)
        {
            bool keep = !Options.ContainsKey("--no-versions") && !Options.ContainsKey("--thumbnail");
            var files = ReadList().SelectMany(e => Expand(e, Norm(source + "/" + e))).ToList();
            ListTotal = files.Where(f => File.Exists(f.Value)).Sum(f => new FileInfo(f.Value).Length);
            long quota, files_count;
            long.TryParse(acc[7].Trim(), out quota);
            long used = quota > 0 ? Used(Norm(Opt("--portable-dest")), out files_count) : 0;
            var seen = new HashSet<string>();
            foreach (var f in files)
            {
                string local = Norm(f.Value);
                if (!seen.Add(local))
                    continue;
                CheckCancel();
                try
                {
                    string target = Locate(dest + "/" + f.Key);
                    long size = new FileInfo(local).Length;
                    List<string> old = OldVersions(target);
                    int current = old.Count + 1;
                    if (SameContent(local, target))
                    {
                        Progress(local, size, size, "FILE IN SYNC", current);
                        continue;
                    }
                    bool exists = File.Exists(target);
                    long growth = size - (exists && !keep ? new FileInfo(target).Length : 0);
                    if (quota > 0 && used + growth > quota)
                    {
                        Error("idevs: [" + local + "]: skipped-over limit");
                        continue;
                    }
                    int version = exists && keep ? current + 1 : current;
                    string type = exists ? "INCREMENTAL" : "FULL";
                    string temp = StoreRoot(target) + "/" + EVS + "/tmp/" + System.Diagnostics.Process.GetCurrentProcess().Id + "-" + Guid.NewGuid().ToString("N");
                    Copy(local, temp, local, size, type, version);
                    if (exists && keep)
                    {
                        Directory.CreateDirectory(VersionDir(target));
                        File.Move(target, VersionDir(target) + "/" + current);
                    }
                    Place(temp, target);
                    used += growth;
                    Progress(local, size, size, type, version);
                }
                catch (CancelException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    FileError(local, ex);
                }
            }
        }

        /// <summary>
        /// Restores the current copies of the --files-from entries, taken relative to the remote
        /// source, into the local destination: with their relative path, or by name alone with
        /// --no-relative. An entry "P_IBVER<n>" asks for version n of P, which is restored as P;
        /// its lines keep the entry's name, which the client strips of the marker.
        /// </summary>
        static void Restore(string source, string dest, bool relative)
        {
            var files = new List<(string fname, string target, string stored, int version)>();
            foreach (string entry in ReadList())
            {
                int m = entry.LastIndexOf(IBVER), n = 0;
                string e = m > 0 && int.TryParse(entry.Substring(m + IBVER.Length), out n) ? entry.Substring(0, m) : entry;
                foreach (var f in Expand(e, Locate(source + "/" + e)))
                {
                    string name = relative ? f.Key : Path.GetFileName(e.TrimEnd('/')) + f.Key.Substring(e.TrimEnd('/').Length);
                    int current = OldVersions(f.Value).Count + 1, version = e == entry ? current : n;
                    files.Add((f.Key + entry.Substring(e.Length), Norm(dest + "/" + name),
                               version == current ? f.Value : VersionDir(f.Value) + "/" + version, version));
                }
            }
            ListTotal = files.Where(f => File.Exists(f.stored)).Sum(f => new FileInfo(f.stored).Length);
            foreach (var (fname, target, stored, version) in files)
            {
                CheckCancel();
                try
                {
                    if (!File.Exists(stored))
                        throw new FileNotFoundException();
                    long size = new FileInfo(stored).Length;
                    if (SameContent(stored, target))
                    {
                        Progress(fname, size, size, "FILE IN SYNC", version);
                        continue;
                    }
                    string type = File.Exists(target) ? "INCREMENTAL" : "FULL";
                    Copy(stored, target + ".evs-part", fname, size, type, version);
                    Place(target + ".evs-part", target);
                    Progress(fname, size, size, type, version);
                }
                catch (CancelException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    FileError(Norm(source + "/" + fname), ex);
                }
            }
        }

        #endregion

        #region Versions and quota

        /// <summary>One line per version of the file, newest (the current copy) first.</summary>
        static void Versions(string remote)
        {
            string location = Locate(remote);
            if (!File.Exists(location))
            {
                Error("idevs: stat [" + remote + "]: No such file or directory (2)");
                return;
            }
            var all = OldVersions(location);
            all.Add(location);
            for (int v = all.Count; v >= 1; v--)
            {
                var info = new FileInfo(all[v - 1]);
                Output("<item ver=\"" + v + "\" size=\"" + info.Length + "\" mod_time=\"" + Time(info.LastWriteTime) +
                       "\" fname=\"" + Attr(remote) + "\"/>");
            }
        }

        /// <summary>The account's quota from the accounts file; used bytes from its storage folder.</summary>
        static void Quota(string user, string[] acc)
        {
            string note = StorageNote(user), storage = File.Exists(note) ? File.ReadAllText(note).Trim() : "";
            long files = 0, used = 0;
            if (storage != "")
                used = Used(storage, out files);
            long quota;
            long.TryParse(acc[7].Trim(), out quota);
            Output("<item message=\"SUCCESS\" totalquota=\"" + quota + "\" usedquota=\"" + used + "\" files_count=\"" + files + "\"/>");
        }

        #endregion
    }
}
