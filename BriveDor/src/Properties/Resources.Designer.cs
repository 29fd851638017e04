namespace BriveDor.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BriveDor.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Bitmap check {
            get {
                object obj = ResourceManager.GetObject("check", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap createfolder {
            get {
                object obj = ResourceManager.GetObject("createfolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_back_clk {
            get {
                object obj = ResourceManager.GetObject("ide_back_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_back_nor {
            get {
                object obj = ResourceManager.GetObject("ide_back_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_back_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_back_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_archiveCleanup_clk {
            get {
                object obj = ResourceManager.GetObject("ide_btn_archiveCleanup_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_archiveCleanup_nor {
            get {
                object obj = ResourceManager.GetObject("ide_btn_archiveCleanup_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_btn_archiveCleanup_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_btn_archiveCleanup_ovr", resourceCulture);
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
        
        internal static System.Drawing.Bitmap ide_connecting2 {
            get {
                object obj = ResourceManager.GetObject("ide_connecting2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon ide_context_exclude {
            get {
                object obj = ResourceManager.GetObject("ide_context_exclude", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon ide_context_removexclude {
            get {
                object obj = ResourceManager.GetObject("ide_context_removexclude", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_disconnect {
            get {
                object obj = ResourceManager.GetObject("ide_ico_disconnect", resourceCulture);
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
        
        internal static System.Drawing.Bitmap ide_ico_minimize_clk {
            get {
                object obj = ResourceManager.GetObject("ide_ico_minimize_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_minimize_nor {
            get {
                object obj = ResourceManager.GetObject("ide_ico_minimize_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_ico_minimize_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_ico_minimize_ovr", resourceCulture);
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
        
        internal static System.Drawing.Bitmap ide_main_btn_backup_clk {
            get {
                object obj = ResourceManager.GetObject("ide_main_btn_backup_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_btn_backup_nor {
            get {
                object obj = ResourceManager.GetObject("ide_main_btn_backup_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_btn_backup_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_main_btn_backup_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_btn_restore_clk {
            get {
                object obj = ResourceManager.GetObject("ide_main_btn_restore_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_btn_restore_nor {
            get {
                object obj = ResourceManager.GetObject("ide_main_btn_restore_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_btn_restore_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_main_btn_restore_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_dragresize {
            get {
                object obj = ResourceManager.GetObject("ide_main_dragresize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_delete_clk {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_delete_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_delete_nor {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_delete_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_delete_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_delete_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_putback_clk {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_putback_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_putback_nor {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_putback_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_putback_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_putback_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_refresh_clk {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_refresh_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_refresh_nor {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_refresh_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_refresh_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_refresh_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_restore_clk {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_restore_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_restore_nor {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_restore_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_restore_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_restore_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_share_clk {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_share_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_share_nor {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_share_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_share_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_share_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_trash_clk {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_trash_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_trash_nor {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_trash_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_main_ico_trash_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_main_ico_trash_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_menuseprtr01 {
            get {
                object obj = ResourceManager.GetObject("ide_menuseprtr01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_menuseprtr02 {
            get {
                object obj = ResourceManager.GetObject("ide_menuseprtr02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_MinMaxClose {
            get {
                object obj = ResourceManager.GetObject("ide_MinMaxClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_mpc_edit_clk {
            get {
                object obj = ResourceManager.GetObject("ide_mpc_edit_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_mpc_edit_nor {
            get {
                object obj = ResourceManager.GetObject("ide_mpc_edit_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_mpc_edit_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_mpc_edit_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_msgbox_hedbg {
            get {
                object obj = ResourceManager.GetObject("ide_msgbox_hedbg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_pic_Close_clk {
            get {
                object obj = ResourceManager.GetObject("ide_pic_Close_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_pic_Close_nor {
            get {
                object obj = ResourceManager.GetObject("ide_pic_Close_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_pic_Close_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_pic_Close_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_pic_Upgrade_clk {
            get {
                object obj = ResourceManager.GetObject("ide_pic_Upgrade_clk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_pic_Upgrade_nor {
            get {
                object obj = ResourceManager.GetObject("ide_pic_Upgrade_nor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_pic_Upgrade_ovr {
            get {
                object obj = ResourceManager.GetObject("ide_pic_Upgrade_ovr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_visualbackup01 {
            get {
                object obj = ResourceManager.GetObject("ide_visualbackup01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_visualbackup02 {
            get {
                object obj = ResourceManager.GetObject("ide_visualbackup02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_visualrestore01 {
            get {
                object obj = ResourceManager.GetObject("ide_visualrestore01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_visualrestore02 {
            get {
                object obj = ResourceManager.GetObject("ide_visualrestore02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_visualrestore03 {
            get {
                object obj = ResourceManager.GetObject("ide_visualrestore03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ide_win_arrow01 {
            get {
                object obj = ResourceManager.GetObject("ide_win_arrow01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paste {
            get {
                object obj = ResourceManager.GetObject("paste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tshadowdown {
            get {
                object obj = ResourceManager.GetObject("tshadowdown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tshadowright {
            get {
                object obj = ResourceManager.GetObject("tshadowright", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uncheck {
            get {
                object obj = ResourceManager.GetObject("uncheck", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap unknown {
            get {
                object obj = ResourceManager.GetObject("unknown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
