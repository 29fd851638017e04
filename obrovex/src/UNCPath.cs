using System.IO;

/// <summary>
/// The network share behind a mapped drive or mount point, in UNC form (\\server\share). It is
/// read from the mount table: a CIFS mount whose mount point is the given path gives its share.
/// Anything else is not a network share and comes back as given.
/// </summary>
public static class UNCPath
{
    public static string GetUNCPath(string sDrive)
    {
        try
        {
            foreach (string sLine in File.ReadAllLines("/proc/mounts"))
            {
                string[] fields = sLine.Split(' ');
                if (fields.Length > 1 && fields[0].StartsWith("//")
                    && fields[1].Replace("\\040", " ").TrimEnd('/') == sDrive.TrimEnd('/', '\\'))
                {
                    return fields[0].Replace("\\040", " ").Replace('/', '\\');
                }
            }
        }
        catch
        {
        }
        return sDrive;
    }
}
