using System.IO;

namespace AppResources
{
    /// <summary>
    /// The edition settings that ResourceDictionary.LoadResources reads: AppResourceSettings.xml,
    /// embedded in this assembly. One Edition element per application Id; each child element is
    /// a setting.
    /// </summary>
    public static class AppResource
    {
        public static string AppResourceSettings
        {
            get
            {
                using (Stream s = typeof(AppResource).Assembly.GetManifestResourceStream("AppResources.AppResourceSettings.xml"))
                using (StreamReader sr = new StreamReader(s))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}

/// <summary>
/// The application Ids of the edition settings. The main window reaches this type through the
/// extern alias idata.
/// </summary>
public enum ApplicationId
{
    EVAULT = 1,
    BRIVEDOR = 2,
    BACKUP = 3
}
