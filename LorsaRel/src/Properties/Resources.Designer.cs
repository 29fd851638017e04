namespace LorsaRel.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LorsaRel.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap backupnow {
            get {
                object obj = ResourceManager.GetObject("backupnow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cdp {
            get {
                object obj = ResourceManager.GetObject("cdp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cdp2 {
            get {
                object obj = ResourceManager.GetObject("cdp2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap chkupdates {
            get {
                object obj = ResourceManager.GetObject("chkupdates", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap deletefilefolder {
            get {
                object obj = ResourceManager.GetObject("deletefilefolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap disable {
            get {
                object obj = ResourceManager.GetObject("disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap edit {
            get {
                object obj = ResourceManager.GetObject("edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap enable {
            get {
                object obj = ResourceManager.GetObject("enable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap errorreport {
            get {
                object obj = ResourceManager.GetObject("errorreport", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap exit {
            get {
                object obj = ResourceManager.GetObject("exit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap help {
            get {
                object obj = ResourceManager.GetObject("help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon ib_port_tray {
            get {
                object obj = ResourceManager.GetObject("ib_port_tray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ib_portable_pref_logo {
            get {
                object obj = ResourceManager.GetObject("ib_portable_pref_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_chkupdate_clk {
            get {
                object obj = ResourceManager.GetObject("ide_btn_chkupdate_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_chkupdate_nor {
            get {
                object obj = ResourceManager.GetObject("ide_btn_chkupdate_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_chkupdate_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_btn_chkupdate_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_filebrowse_clk {
            get {
                object obj = ResourceManager.GetObject("ide_btn_filebrowse_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_filebrowse_nor {
            get {
                object obj = ResourceManager.GetObject("ide_btn_filebrowse_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_filebrowse_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_btn_filebrowse_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_small_clk {
            get {
                object obj = ResourceManager.GetObject("ide_btn_small_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_small_nor {
            get {
                object obj = ResourceManager.GetObject("ide_btn_small_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_small_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_btn_small_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_upgrade_clk {
            get {
                object obj = ResourceManager.GetObject("ide_btn_upgrade_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_upgrade_nor {
            get {
                object obj = ResourceManager.GetObject("ide_btn_upgrade_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_upgrade_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_btn_upgrade_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_help12_1 {
            get {
                object obj = ResourceManager.GetObject("ide_help12_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_alert12 {
            get {
                object obj = ResourceManager.GetObject("ide_ico_alert12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_help_clk {
            get {
                object obj = ResourceManager.GetObject("ide_ico_help_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_help_nor {
            get {
                object obj = ResourceManager.GetObject("ide_ico_help_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_help_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_ico_help_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_helpsm_clk {
            get {
                object obj = ResourceManager.GetObject("ide_ico_helpsm_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_helpsm_nor {
            get {
                object obj = ResourceManager.GetObject("ide_ico_helpsm_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_helpsm_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_ico_helpsm_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_miniclose {
            get {
                object obj = ResourceManager.GetObject("ide_ico_miniclose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_pause_clk {
            get {
                object obj = ResourceManager.GetObject("ide_ico_pause_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_pause_nor {
            get {
                object obj = ResourceManager.GetObject("ide_ico_pause_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_pause_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_ico_pause_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_resume_clk {
            get {
                object obj = ResourceManager.GetObject("ide_ico_resume_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_resume_nor {
            get {
                object obj = ResourceManager.GetObject("ide_ico_resume_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_resume_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_ico_resume_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_stop_clk {
            get {
                object obj = ResourceManager.GetObject("ide_ico_stop_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_stop_nor {
            get {
                object obj = ResourceManager.GetObject("ide_ico_stop_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_stop_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_ico_stop_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_dragresize {
            get {
                object obj = ResourceManager.GetObject("ide_main_dragresize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_pause {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_resume {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_resume", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_stop {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_topseparator {
            get {
                object obj = ResourceManager.GetObject("ide_main_topseparator", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_MinMaxClose {
            get {
                object obj = ResourceManager.GetObject("ide_MinMaxClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_msgbox_hedbg {
            get {
                object obj = ResourceManager.GetObject("ide_msgbox_hedbg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_notification_alerticon {
            get {
                object obj = ResourceManager.GetObject("ide_notification_alerticon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_notification_logo {
            get {
                object obj = ResourceManager.GetObject("ide_notification_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_notification_upgrade_clk {
            get {
                object obj = ResourceManager.GetObject("ide_notification_upgrade_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_notification_upgrade_nor {
            get {
                object obj = ResourceManager.GetObject("ide_notification_upgrade_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_notification_upgrade_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_notification_upgrade_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_pic_Close {
            get {
                object obj = ResourceManager.GetObject("ide_pic_Close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_pic_Maximize {
            get {
                object obj = ResourceManager.GetObject("ide_pic_Maximize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_pic_Minimize {
            get {
                object obj = ResourceManager.GetObject("ide_pic_Minimize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_pref_logo {
            get {
                object obj = ResourceManager.GetObject("ide_pref_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_tour_arrow {
            get {
                object obj = ResourceManager.GetObject("ide_tour_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_trayVisual_down {
            get {
                object obj = ResourceManager.GetObject("ide_trayVisual_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_trayVisual_left {
            get {
                object obj = ResourceManager.GetObject("ide_trayVisual_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_trayVisual_right {
            get {
                object obj = ResourceManager.GetObject("ide_trayVisual_right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_trayVisual_up {
            get {
                object obj = ResourceManager.GetObject("ide_trayVisual_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap insertfile {
            get {
                object obj = ResourceManager.GetObject("insertfile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap insertfolder {
            get {
                object obj = ResourceManager.GetObject("insertfolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap launch_icon {
            get {
                object obj = ResourceManager.GetObject("launch_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon OverQuota {
            get {
                object obj = ResourceManager.GetObject("OverQuota", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon OverQuota1 {
            get {
                object obj = ResourceManager.GetObject("OverQuota1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pause {
            get {
                object obj = ResourceManager.GetObject("pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon port_tray_blue {
            get {
                object obj = ResourceManager.GetObject("port_tray_blue", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon port_tray_green {
            get {
                object obj = ResourceManager.GetObject("port_tray_green", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon port_tray_red {
            get {
                object obj = ResourceManager.GetObject("port_tray_red", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap portable_pref_logo {
            get {
                object obj = ResourceManager.GetObject("portable_pref_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap portable_pref_logo_old {
            get {
                object obj = ResourceManager.GetObject("portable_pref_logo_old", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pref_strip_topcenter {
            get {
                object obj = ResourceManager.GetObject("pref_strip_topcenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pref_strip_topleft {
            get {
                object obj = ResourceManager.GetObject("pref_strip_topleft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pref_strip_topright {
            get {
                object obj = ResourceManager.GetObject("pref_strip_topright", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap preferences {
            get {
                object obj = ResourceManager.GetObject("preferences", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap referral {
            get {
                object obj = ResourceManager.GetObject("referral", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap resume {
            get {
                object obj = ResourceManager.GetObject("resume", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap scheduler {
            get {
                object obj = ResourceManager.GetObject("scheduler", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap status {
            get {
                object obj = ResourceManager.GetObject("status", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap stop {
            get {
                object obj = ResourceManager.GetObject("stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon TrayIcon {
            get {
                object obj = ResourceManager.GetObject("TrayIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tshadowdown {
            get {
                object obj = ResourceManager.GetObject("tshadowdown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tshadowdownleft {
            get {
                object obj = ResourceManager.GetObject("tshadowdownleft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tshadowdownright {
            get {
                object obj = ResourceManager.GetObject("tshadowdownright", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tshadowleft {
            get {
                object obj = ResourceManager.GetObject("tshadowleft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tshadowright {
            get {
                object obj = ResourceManager.GetObject("tshadowright", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap upgrade {
            get {
                object obj = ResourceManager.GetObject("upgrade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap viewlog {
            get {
                object obj = ResourceManager.GetObject("viewlog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap webmngt {
            get {
                object obj = ResourceManager.GetObject("webmngt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap webmngt2 {
            get {
                object obj = ResourceManager.GetObject("webmngt2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap website_icon {
            get {
                object obj = ResourceManager.GetObject("website_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
