namespace Novell.Collaboration.UX.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Novell.Collaboration.UX.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string Account_Name_Label {
            get {
                return ResourceManager.GetString("Account_Name_Label", resourceCulture);
            }
        }

        internal static string Account_Password_Label {
            get {
                return ResourceManager.GetString("Account_Password_Label", resourceCulture);
            }
        }

        internal static string Account_Service_Label {
            get {
                return ResourceManager.GetString("Account_Service_Label", resourceCulture);
            }
        }

        internal static string Account_Url_Label {
            get {
                return ResourceManager.GetString("Account_Url_Label", resourceCulture);
            }
        }

        internal static string Account_Username_Label {
            get {
                return ResourceManager.GetString("Account_Username_Label", resourceCulture);
            }
        }

        internal static string Account_UseSystemProxyConfig_Label {
            get {
                return ResourceManager.GetString("Account_UseSystemProxyConfig_Label", resourceCulture);
            }
        }

        internal static string Account_UseSystemProxyConfig_Tooltip {
            get {
                return ResourceManager.GetString("Account_UseSystemProxyConfig_Tooltip", resourceCulture);
            }
        }

        internal static string Account_Validating {
            get {
                return ResourceManager.GetString("Account_Validating", resourceCulture);
            }
        }

        internal static string Account_Window_Title {
            get {
                return ResourceManager.GetString("Account_Window_Title", resourceCulture);
            }
        }

        internal static string Accounts_Add {
            get {
                return ResourceManager.GetString("Accounts_Add", resourceCulture);
            }
        }

        internal static string Accounts_Edit {
            get {
                return ResourceManager.GetString("Accounts_Edit", resourceCulture);
            }
        }

        internal static string Accounts_Empty {
            get {
                return ResourceManager.GetString("Accounts_Empty", resourceCulture);
            }
        }

        internal static string Accounts_Error_Loading {
            get {
                return ResourceManager.GetString("Accounts_Error_Loading", resourceCulture);
            }
        }

        internal static string Accounts_Error_Loading_Tooltip {
            get {
                return ResourceManager.GetString("Accounts_Error_Loading_Tooltip", resourceCulture);
            }
        }

        internal static string Accounts_Remove {
            get {
                return ResourceManager.GetString("Accounts_Remove", resourceCulture);
            }
        }

        internal static string Accounts_Window_Title {
            get {
                return ResourceManager.GetString("Accounts_Window_Title", resourceCulture);
            }
        }

        internal static string AddTag_Global {
            get {
                return ResourceManager.GetString("AddTag_Global", resourceCulture);
            }
        }

        internal static string AddTag_Personal {
            get {
                return ResourceManager.GetString("AddTag_Personal", resourceCulture);
            }
        }

        internal static string AddTag_PunctuationInvalid {
            get {
                return ResourceManager.GetString("AddTag_PunctuationInvalid", resourceCulture);
            }
        }

        internal static string AddTag_TagExists {
            get {
                return ResourceManager.GetString("AddTag_TagExists", resourceCulture);
            }
        }

        internal static string AddTag_UnderscoreInvalid {
            get {
                return ResourceManager.GetString("AddTag_UnderscoreInvalid", resourceCulture);
            }
        }

        internal static string CertificateError_AlwaysTrust {
            get {
                return ResourceManager.GetString("CertificateError_AlwaysTrust", resourceCulture);
            }
        }

        internal static string CertificateError_Cancel {
            get {
                return ResourceManager.GetString("CertificateError_Cancel", resourceCulture);
            }
        }

        internal static string CertificateError_Continue {
            get {
                return ResourceManager.GetString("CertificateError_Continue", resourceCulture);
            }
        }

        internal static string CertificateError_Header {
            get {
                return ResourceManager.GetString("CertificateError_Header", resourceCulture);
            }
        }

        internal static string CertificateError_NameMismatch {
            get {
                return ResourceManager.GetString("CertificateError_NameMismatch", resourceCulture);
            }
        }

        internal static string CertificateError_NotAvailable {
            get {
                return ResourceManager.GetString("CertificateError_NotAvailable", resourceCulture);
            }
        }

        internal static string CertificateError_Prompt {
            get {
                return ResourceManager.GetString("CertificateError_Prompt", resourceCulture);
            }
        }

        internal static string CertificateError_ViewCertificate {
            get {
                return ResourceManager.GetString("CertificateError_ViewCertificate", resourceCulture);
            }
        }

        internal static string CertificateError_Window_Title {
            get {
                return ResourceManager.GetString("CertificateError_Window_Title", resourceCulture);
            }
        }

        internal static string Conflict_Header {
            get {
                return ResourceManager.GetString("Conflict_Header", resourceCulture);
            }
        }

        internal static string Conflict_Merge {
            get {
                return ResourceManager.GetString("Conflict_Merge", resourceCulture);
            }
        }

        internal static string Conflict_Merge_And_Review {
            get {
                return ResourceManager.GetString("Conflict_Merge_And_Review", resourceCulture);
            }
        }

        internal static string Conflict_Message_Format {
            get {
                return ResourceManager.GetString("Conflict_Message_Format", resourceCulture);
            }
        }

        internal static string Conflict_More_Options {
            get {
                return ResourceManager.GetString("Conflict_More_Options", resourceCulture);
            }
        }

        internal static string Conflict_Overwrite_Description {
            get {
                return ResourceManager.GetString("Conflict_Overwrite_Description", resourceCulture);
            }
        }

        internal static string Conflict_Overwrite_Title {
            get {
                return ResourceManager.GetString("Conflict_Overwrite_Title", resourceCulture);
            }
        }

        internal static string Conflict_Update_Description {
            get {
                return ResourceManager.GetString("Conflict_Update_Description", resourceCulture);
            }
        }

        internal static string Conflict_Update_Title {
            get {
                return ResourceManager.GetString("Conflict_Update_Title", resourceCulture);
            }
        }

        internal static string Conflict_Window_Title_Format {
            get {
                return ResourceManager.GetString("Conflict_Window_Title_Format", resourceCulture);
            }
        }

        internal static string Connecting_Message_Fallback {
            get {
                return ResourceManager.GetString("Connecting_Message_Fallback", resourceCulture);
            }
        }

        internal static string Connecting_Message_Format {
            get {
                return ResourceManager.GetString("Connecting_Message_Format", resourceCulture);
            }
        }

        internal static string Duplicate_Header {
            get {
                return ResourceManager.GetString("Duplicate_Header", resourceCulture);
            }
        }

        internal static string Duplicate_Message_Format {
            get {
                return ResourceManager.GetString("Duplicate_Message_Format", resourceCulture);
            }
        }

        internal static string Duplicate_Overwrite_Description {
            get {
                return ResourceManager.GetString("Duplicate_Overwrite_Description", resourceCulture);
            }
        }

        internal static string Duplicate_Overwrite_Title {
            get {
                return ResourceManager.GetString("Duplicate_Overwrite_Title", resourceCulture);
            }
        }

        internal static string Duplicate_Rename_Description {
            get {
                return ResourceManager.GetString("Duplicate_Rename_Description", resourceCulture);
            }
        }

        internal static string Duplicate_Rename_Title {
            get {
                return ResourceManager.GetString("Duplicate_Rename_Title", resourceCulture);
            }
        }

        internal static string Duplicate_Version_Description {
            get {
                return ResourceManager.GetString("Duplicate_Version_Description", resourceCulture);
            }
        }

        internal static string Duplicate_Version_Title {
            get {
                return ResourceManager.GetString("Duplicate_Version_Title", resourceCulture);
            }
        }

        internal static string Duplicate_Window_Title_Format {
            get {
                return ResourceManager.GetString("Duplicate_Window_Title_Format", resourceCulture);
            }
        }

        internal static string EditDlg_Window_Title {
            get {
                return ResourceManager.GetString("EditDlg_Window_Title", resourceCulture);
            }
        }

        internal static string Editor_Title_Cue {
            get {
                return ResourceManager.GetString("Editor_Title_Cue", resourceCulture);
            }
        }

        internal static string Editor_Tooltip_AlignCenter {
            get {
                return ResourceManager.GetString("Editor_Tooltip_AlignCenter", resourceCulture);
            }
        }

        internal static string Editor_Tooltip_AlignLeft {
            get {
                return ResourceManager.GetString("Editor_Tooltip_AlignLeft", resourceCulture);
            }
        }

        internal static string Editor_Tooltip_AlignRight {
            get {
                return ResourceManager.GetString("Editor_Tooltip_AlignRight", resourceCulture);
            }
        }

        internal static string Editor_Tooltip_Bold {
            get {
                return ResourceManager.GetString("Editor_Tooltip_Bold", resourceCulture);
            }
        }

        internal static string Editor_Tooltip_Bullets {
            get {
                return ResourceManager.GetString("Editor_Tooltip_Bullets", resourceCulture);
            }
        }

        internal static string Editor_Tooltip_Indent {
            get {
                return ResourceManager.GetString("Editor_Tooltip_Indent", resourceCulture);
            }
        }

        internal static string Editor_Tooltip_Italic {
            get {
                return ResourceManager.GetString("Editor_Tooltip_Italic", resourceCulture);
            }
        }

        internal static string Editor_Tooltip_Numbering {
            get {
                return ResourceManager.GetString("Editor_Tooltip_Numbering", resourceCulture);
            }
        }

        internal static string Editor_Tooltip_Outdent {
            get {
                return ResourceManager.GetString("Editor_Tooltip_Outdent", resourceCulture);
            }
        }

        internal static string Editor_Tooltip_Underline {
            get {
                return ResourceManager.GetString("Editor_Tooltip_Underline", resourceCulture);
            }
        }

        internal static string Err_Adding_Comment {
            get {
                return ResourceManager.GetString("Err_Adding_Comment", resourceCulture);
            }
        }

        internal static string Err_Connection_Failed {
            get {
                return ResourceManager.GetString("Err_Connection_Failed", resourceCulture);
            }
        }

        internal static string Err_Invalid_Credentials {
            get {
                return ResourceManager.GetString("Err_Invalid_Credentials", resourceCulture);
            }
        }

        internal static string Err_Invalid_License {
            get {
                return ResourceManager.GetString("Err_Invalid_License", resourceCulture);
            }
        }

        internal static string Err_Invalid_Link {
            get {
                return ResourceManager.GetString("Err_Invalid_Link", resourceCulture);
            }
        }

        internal static string Err_Reading_Comments {
            get {
                return ResourceManager.GetString("Err_Reading_Comments", resourceCulture);
            }
        }

        internal static string Err_Reading_Folders {
            get {
                return ResourceManager.GetString("Err_Reading_Folders", resourceCulture);
            }
        }

        internal static string Err_Reading_Save_Locations {
            get {
                return ResourceManager.GetString("Err_Reading_Save_Locations", resourceCulture);
            }
        }

        internal static string Err_Ssl_Required {
            get {
                return ResourceManager.GetString("Err_Ssl_Required", resourceCulture);
            }
        }

        internal static string Err_Time_Skew {
            get {
                return ResourceManager.GetString("Err_Time_Skew", resourceCulture);
            }
        }

        internal static string Err_Unsupported_Version {
            get {
                return ResourceManager.GetString("Err_Unsupported_Version", resourceCulture);
            }
        }

        internal static string Err_Updating_Document {
            get {
                return ResourceManager.GetString("Err_Updating_Document", resourceCulture);
            }
        }

        internal static string Err_Updating_Version {
            get {
                return ResourceManager.GetString("Err_Updating_Version", resourceCulture);
            }
        }

        internal static string Err_Url_Format {
            get {
                return ResourceManager.GetString("Err_Url_Format", resourceCulture);
            }
        }

        internal static string FolderTree_Error {
            get {
                return ResourceManager.GetString("FolderTree_Error", resourceCulture);
            }
        }

        internal static string FolderTree_Loading {
            get {
                return ResourceManager.GetString("FolderTree_Loading", resourceCulture);
            }
        }

        internal static string FolderTree_Recent {
            get {
                return ResourceManager.GetString("FolderTree_Recent", resourceCulture);
            }
        }

        internal static string InfoPane_Add_Description {
            get {
                return ResourceManager.GetString("InfoPane_Add_Description", resourceCulture);
            }
        }

        internal static string InfoPane_AddComment_Cue {
            get {
                return ResourceManager.GetString("InfoPane_AddComment_Cue", resourceCulture);
            }
        }

        internal static string InfoPane_AddingComment_Tooltip {
            get {
                return ResourceManager.GetString("InfoPane_AddingComment_Tooltip", resourceCulture);
            }
        }

        internal static string InfoPane_AddTag_Add {
            get {
                return ResourceManager.GetString("InfoPane_AddTag_Add", resourceCulture);
            }
        }

        internal static string InfoPane_AddTag_Cue {
            get {
                return ResourceManager.GetString("InfoPane_AddTag_Cue", resourceCulture);
            }
        }

        internal static string InfoPane_AddTag_Global {
            get {
                return ResourceManager.GetString("InfoPane_AddTag_Global", resourceCulture);
            }
        }

        internal static string InfoPane_AddTag_Personal {
            get {
                return ResourceManager.GetString("InfoPane_AddTag_Personal", resourceCulture);
            }
        }

        internal static string InfoPane_Comments_Empty {
            get {
                return ResourceManager.GetString("InfoPane_Comments_Empty", resourceCulture);
            }
        }

        internal static string InfoPane_Comments_Loading_Tooltip {
            get {
                return ResourceManager.GetString("InfoPane_Comments_Loading_Tooltip", resourceCulture);
            }
        }

        internal static string InfoPane_Created_Tooltip {
            get {
                return ResourceManager.GetString("InfoPane_Created_Tooltip", resourceCulture);
            }
        }

        internal static string InfoPane_Deleted_Tooltip {
            get {
                return ResourceManager.GetString("InfoPane_Deleted_Tooltip", resourceCulture);
            }
        }

        internal static string InfoPane_Description_Edit_Tooltip {
            get {
                return ResourceManager.GetString("InfoPane_Description_Edit_Tooltip", resourceCulture);
            }
        }

        internal static string InfoPane_Error_Header {
            get {
                return ResourceManager.GetString("InfoPane_Error_Header", resourceCulture);
            }
        }

        internal static string InfoPane_Error_Notification {
            get {
                return ResourceManager.GetString("InfoPane_Error_Notification", resourceCulture);
            }
        }

        internal static string InfoPane_Locked {
            get {
                return ResourceManager.GetString("InfoPane_Locked", resourceCulture);
            }
        }

        internal static string InfoPane_Locked_Tooltip_Format {
            get {
                return ResourceManager.GetString("InfoPane_Locked_Tooltip_Format", resourceCulture);
            }
        }

        internal static string InfoPane_Modified_Tooltip {
            get {
                return ResourceManager.GetString("InfoPane_Modified_Tooltip", resourceCulture);
            }
        }

        internal static string InfoPane_Rating_Label_Empty {
            get {
                return ResourceManager.GetString("InfoPane_Rating_Label_Empty", resourceCulture);
            }
        }

        internal static string InfoPane_Rating_Label_Format {
            get {
                return ResourceManager.GetString("InfoPane_Rating_Label_Format", resourceCulture);
            }
        }

        internal static string InfoPane_ReadOnly {
            get {
                return ResourceManager.GetString("InfoPane_ReadOnly", resourceCulture);
            }
        }

        internal static string InfoPane_Saving_Tooltip_Format {
            get {
                return ResourceManager.GetString("InfoPane_Saving_Tooltip_Format", resourceCulture);
            }
        }

        internal static string InfoPane_Tags_AddTag {
            get {
                return ResourceManager.GetString("InfoPane_Tags_AddTag", resourceCulture);
            }
        }

        internal static string InfoPane_Tags_Tooltip_Global {
            get {
                return ResourceManager.GetString("InfoPane_Tags_Tooltip_Global", resourceCulture);
            }
        }

        internal static string InfoPane_Tags_Tooltip_Personal {
            get {
                return ResourceManager.GetString("InfoPane_Tags_Tooltip_Personal", resourceCulture);
            }
        }

        internal static string InfoPane_Title_Edit {
            get {
                return ResourceManager.GetString("InfoPane_Title_Edit", resourceCulture);
            }
        }

        internal static string InfoPane_Updating_Tooltip {
            get {
                return ResourceManager.GetString("InfoPane_Updating_Tooltip", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Column_By {
            get {
                return ResourceManager.GetString("InfoPane_Version_Column_By", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Column_Modified {
            get {
                return ResourceManager.GetString("InfoPane_Version_Column_Modified", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Column_Size {
            get {
                return ResourceManager.GetString("InfoPane_Version_Column_Size", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Column_Version {
            get {
                return ResourceManager.GetString("InfoPane_Version_Column_Version", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Conflicted_Tooltip {
            get {
                return ResourceManager.GetString("InfoPane_Version_Conflicted_Tooltip", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Increment_Major {
            get {
                return ResourceManager.GetString("InfoPane_Version_Increment_Major", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Menu_Compare {
            get {
                return ResourceManager.GetString("InfoPane_Version_Menu_Compare", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Menu_DeleteVersion {
            get {
                return ResourceManager.GetString("InfoPane_Version_Menu_DeleteVersion", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Menu_EditNote {
            get {
                return ResourceManager.GetString("InfoPane_Version_Menu_EditNote", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Menu_Open {
            get {
                return ResourceManager.GetString("InfoPane_Version_Menu_Open", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Menu_PromoteToCurrent {
            get {
                return ResourceManager.GetString("InfoPane_Version_Menu_PromoteToCurrent", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Menu_Status {
            get {
                return ResourceManager.GetString("InfoPane_Version_Menu_Status", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Menu_Status_Draft {
            get {
                return ResourceManager.GetString("InfoPane_Version_Menu_Status_Draft", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Menu_Status_None {
            get {
                return ResourceManager.GetString("InfoPane_Version_Menu_Status_None", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Menu_Status_Obsolete {
            get {
                return ResourceManager.GetString("InfoPane_Version_Menu_Status_Obsolete", resourceCulture);
            }
        }

        internal static string InfoPane_Version_Menu_Status_Official {
            get {
                return ResourceManager.GetString("InfoPane_Version_Menu_Status_Official", resourceCulture);
            }
        }

        internal static string InfoPane_ViewOnline {
            get {
                return ResourceManager.GetString("InfoPane_ViewOnline", resourceCulture);
            }
        }

        internal static string ManagePending_Column_Filename {
            get {
                return ResourceManager.GetString("ManagePending_Column_Filename", resourceCulture);
            }
        }

        internal static string ManagePending_Column_Modified {
            get {
                return ResourceManager.GetString("ManagePending_Column_Modified", resourceCulture);
            }
        }

        internal static string ManagePending_Column_Version {
            get {
                return ResourceManager.GetString("ManagePending_Column_Version", resourceCulture);
            }
        }

        internal static string ManagePending_Delete {
            get {
                return ResourceManager.GetString("ManagePending_Delete", resourceCulture);
            }
        }

        internal static string ManagePending_Empty {
            get {
                return ResourceManager.GetString("ManagePending_Empty", resourceCulture);
            }
        }

        internal static string ManagePending_Upload {
            get {
                return ResourceManager.GetString("ManagePending_Upload", resourceCulture);
            }
        }

        internal static string ManagePending_ViewFile {
            get {
                return ResourceManager.GetString("ManagePending_ViewFile", resourceCulture);
            }
        }

        internal static string ManagePending_Window_Title {
            get {
                return ResourceManager.GetString("ManagePending_Window_Title", resourceCulture);
            }
        }

        internal static string Open_Filename_Label {
            get {
                return ResourceManager.GetString("Open_Filename_Label", resourceCulture);
            }
        }

        internal static string Open_ItemList_Empty {
            get {
                return ResourceManager.GetString("Open_ItemList_Empty", resourceCulture);
            }
        }

        internal static string Open_ItemList_Error {
            get {
                return ResourceManager.GetString("Open_ItemList_Error", resourceCulture);
            }
        }

        internal static string Open_Open {
            get {
                return ResourceManager.GetString("Open_Open", resourceCulture);
            }
        }

        internal static string Open_Refresh_Tooltip {
            get {
                return ResourceManager.GetString("Open_Refresh_Tooltip", resourceCulture);
            }
        }

        internal static string Open_Search_Cue {
            get {
                return ResourceManager.GetString("Open_Search_Cue", resourceCulture);
            }
        }

        internal static string Open_SearchResults_ItemCount_Format {
            get {
                return ResourceManager.GetString("Open_SearchResults_ItemCount_Format", resourceCulture);
            }
        }

        internal static string Open_SearchResults_Title {
            get {
                return ResourceManager.GetString("Open_SearchResults_Title", resourceCulture);
            }
        }

        internal static string Open_Window_Title {
            get {
                return ResourceManager.GetString("Open_Window_Title", resourceCulture);
            }
        }

        internal static string Prompt_Delete_Version_Caption {
            get {
                return ResourceManager.GetString("Prompt_Delete_Version_Caption", resourceCulture);
            }
        }

        internal static string Prompt_Delete_Version_Message {
            get {
                return ResourceManager.GetString("Prompt_Delete_Version_Message", resourceCulture);
            }
        }

        internal static string Prompt_Increment_Major_Version_Caption {
            get {
                return ResourceManager.GetString("Prompt_Increment_Major_Version_Caption", resourceCulture);
            }
        }

        internal static string Prompt_Increment_Major_Version_Message {
            get {
                return ResourceManager.GetString("Prompt_Increment_Major_Version_Message", resourceCulture);
            }
        }

        internal static string Save_Description_Label {
            get {
                return ResourceManager.GetString("Save_Description_Label", resourceCulture);
            }
        }

        internal static string Save_Filename_Label {
            get {
                return ResourceManager.GetString("Save_Filename_Label", resourceCulture);
            }
        }

        internal static string Save_Hide_Additional {
            get {
                return ResourceManager.GetString("Save_Hide_Additional", resourceCulture);
            }
        }

        internal static string Save_Location_Label {
            get {
                return ResourceManager.GetString("Save_Location_Label", resourceCulture);
            }
        }

        internal static string Save_Show_Additional {
            get {
                return ResourceManager.GetString("Save_Show_Additional", resourceCulture);
            }
        }

        internal static string Save_Title_Label {
            get {
                return ResourceManager.GetString("Save_Title_Label", resourceCulture);
            }
        }

        internal static string Save_Window_Title {
            get {
                return ResourceManager.GetString("Save_Window_Title", resourceCulture);
            }
        }

        internal static string SaveLocation_Browse {
            get {
                return ResourceManager.GetString("SaveLocation_Browse", resourceCulture);
            }
        }

        internal static string SaveLocation_Online {
            get {
                return ResourceManager.GetString("SaveLocation_Online", resourceCulture);
            }
        }

        internal static string SaveLocation_Other {
            get {
                return ResourceManager.GetString("SaveLocation_Other", resourceCulture);
            }
        }

        internal static string SaveLocation_Personal {
            get {
                return ResourceManager.GetString("SaveLocation_Personal", resourceCulture);
            }
        }

        internal static string SaveLocation_Recent {
            get {
                return ResourceManager.GetString("SaveLocation_Recent", resourceCulture);
            }
        }

        internal static string SelectFolder_Window_Title {
            get {
                return ResourceManager.GetString("SelectFolder_Window_Title", resourceCulture);
            }
        }

        internal static string SmartDate_ShortMonth_DateFormat {
            get {
                return ResourceManager.GetString("SmartDate_ShortMonth_DateFormat", resourceCulture);
            }
        }

        internal static string SmartDate_Today {
            get {
                return ResourceManager.GetString("SmartDate_Today", resourceCulture);
            }
        }

        internal static string SmartDate_Yesterday {
            get {
                return ResourceManager.GetString("SmartDate_Yesterday", resourceCulture);
            }
        }

        internal static string UI_Cancel {
            get {
                return ResourceManager.GetString("UI_Cancel", resourceCulture);
            }
        }

        internal static string UI_OK {
            get {
                return ResourceManager.GetString("UI_OK", resourceCulture);
            }
        }

        internal static string UI_Save {
            get {
                return ResourceManager.GetString("UI_Save", resourceCulture);
            }
        }

        internal static string UserDetails_Department {
            get {
                return ResourceManager.GetString("UserDetails_Department", resourceCulture);
            }
        }

        internal static string UserDetails_JobTitle {
            get {
                return ResourceManager.GetString("UserDetails_JobTitle", resourceCulture);
            }
        }

        internal static string UserDetails_Location {
            get {
                return ResourceManager.GetString("UserDetails_Location", resourceCulture);
            }
        }

        internal static string UserDetails_Manager {
            get {
                return ResourceManager.GetString("UserDetails_Manager", resourceCulture);
            }
        }

        internal static string UserDetails_Mobile {
            get {
                return ResourceManager.GetString("UserDetails_Mobile", resourceCulture);
            }
        }

        internal static string UserDetails_MoreDetails {
            get {
                return ResourceManager.GetString("UserDetails_MoreDetails", resourceCulture);
            }
        }

        internal static string UserDetails_Skype {
            get {
                return ResourceManager.GetString("UserDetails_Skype", resourceCulture);
            }
        }

        internal static string UserDetails_Status_Empty {
            get {
                return ResourceManager.GetString("UserDetails_Status_Empty", resourceCulture);
            }
        }

        internal static string UserDetails_Work {
            get {
                return ResourceManager.GetString("UserDetails_Work", resourceCulture);
            }
        }
    }
}
