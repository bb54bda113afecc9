namespace Chat.Core.Resources {
    using System.Reflection;
    
    
    /// <summary>
    ///   Строковые ресурсы со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан с помощью StronglyTypedResourceBuilder
    // посредством такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX, а затем снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class LocalizedResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizedResources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Chat.Core.Resources.LocalizedResources", typeof(LocalizedResources).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AddContact_Error {
            get {
                return ResourceManager.GetString("AddContact_Error", resourceCulture);
            }
        }
        
        public static string Attachments_Audio_FailedToPlay {
            get {
                return ResourceManager.GetString("Attachments_Audio_FailedToPlay", resourceCulture);
            }
        }
        
        public static string Auth_Unknown_Error {
            get {
                return ResourceManager.GetString("Auth_Unknown_Error", resourceCulture);
            }
        }
        
        public static string Away_Error_BadInterval {
            get {
                return ResourceManager.GetString("Away_Error_BadInterval", resourceCulture);
            }
        }
        
        public static string Away_Error_EndDate {
            get {
                return ResourceManager.GetString("Away_Error_EndDate", resourceCulture);
            }
        }
        
        public static string Away_Error_InvalidSettings {
            get {
                return ResourceManager.GetString("Away_Error_InvalidSettings", resourceCulture);
            }
        }
        
        public static string Away_Error_NoContact {
            get {
                return ResourceManager.GetString("Away_Error_NoContact", resourceCulture);
            }
        }
        
        public static string Away_Error_NoMessageText {
            get {
                return ResourceManager.GetString("Away_Error_NoMessageText", resourceCulture);
            }
        }
        
        public static string Away_Error_StartDate {
            get {
                return ResourceManager.GetString("Away_Error_StartDate", resourceCulture);
            }
        }
        
        public static string Away_Label_EscalateSwitch {
            get {
                return ResourceManager.GetString("Away_Label_EscalateSwitch", resourceCulture);
            }
        }
        
        public static string Away_Label_EscalateTo {
            get {
                return ResourceManager.GetString("Away_Label_EscalateTo", resourceCulture);
            }
        }
        
        public static string Away_Label_Placeholder {
            get {
                return ResourceManager.GetString("Away_Label_Placeholder", resourceCulture);
            }
        }
        
        public static string Away_Screen_Title {
            get {
                return ResourceManager.GetString("Away_Screen_Title", resourceCulture);
            }
        }
        
        public static string Away_TimeFrame_Daily {
            get {
                return ResourceManager.GetString("Away_TimeFrame_Daily", resourceCulture);
            }
        }
        
        public static string Away_TimeFrame_Duration {
            get {
                return ResourceManager.GetString("Away_TimeFrame_Duration", resourceCulture);
            }
        }
        
        public static string Away_TimeFrame_Label {
            get {
                return ResourceManager.GetString("Away_TimeFrame_Label", resourceCulture);
            }
        }
        
        public static string Away_TimeFrame_Message {
            get {
                return ResourceManager.GetString("Away_TimeFrame_Message", resourceCulture);
            }
        }
        
        public static string Call_Accept {
            get {
                return ResourceManager.GetString("Call_Accept", resourceCulture);
            }
        }
        
        public static string Call_Decline {
            get {
                return ResourceManager.GetString("Call_Decline", resourceCulture);
            }
        }
        
        public static string Contact_UpdatingProfile {
            get {
                return ResourceManager.GetString("Contact_UpdatingProfile", resourceCulture);
            }
        }
        
        public static string ContactsPicker_AddButton {
            get {
                return ResourceManager.GetString("ContactsPicker_AddButton", resourceCulture);
            }
        }
        
        public static string ContactsPicker_AddContactsPrompt {
            get {
                return ResourceManager.GetString("ContactsPicker_AddContactsPrompt", resourceCulture);
            }
        }
        
        public static string ContactsPicker_CreateButton {
            get {
                return ResourceManager.GetString("ContactsPicker_CreateButton", resourceCulture);
            }
        }
        
        public static string ContactsPicker_LocalTab_Closed_Name {
            get {
                return ResourceManager.GetString("ContactsPicker_LocalTab_Closed_Name", resourceCulture);
            }
        }
        
        public static string ContactsPicker_LocalTab_Open_Name {
            get {
                return ResourceManager.GetString("ContactsPicker_LocalTab_Open_Name", resourceCulture);
            }
        }
        
        public static string ContactsPicker_ServerTab_Name {
            get {
                return ResourceManager.GetString("ContactsPicker_ServerTab_Name", resourceCulture);
            }
        }
        
        public static string ContactsPicker_Title_ChooseContact {
            get {
                return ResourceManager.GetString("ContactsPicker_Title_ChooseContact", resourceCulture);
            }
        }
        
        public static string ContactsPicker_Title_Private {
            get {
                return ResourceManager.GetString("ContactsPicker_Title_Private", resourceCulture);
            }
        }
        
        public static string ContactsPicker_Title_Public {
            get {
                return ResourceManager.GetString("ContactsPicker_Title_Public", resourceCulture);
            }
        }
        
        public static string ContactsTitle {
            get {
                return ResourceManager.GetString("ContactsTitle", resourceCulture);
            }
        }
        
        public static string Directory_SelectedUsersInfo {
            get {
                return ResourceManager.GetString("Directory_SelectedUsersInfo", resourceCulture);
            }
        }
        
        public static string ForgotPassword_Answer_Hint {
            get {
                return ResourceManager.GetString("ForgotPassword_Answer_Hint", resourceCulture);
            }
        }
        
        public static string ForgotPassword_Email_Sended {
            get {
                return ResourceManager.GetString("ForgotPassword_Email_Sended", resourceCulture);
            }
        }
        
        public static string ForgotPassword_UnableToReset {
            get {
                return ResourceManager.GetString("ForgotPassword_UnableToReset", resourceCulture);
            }
        }
        
        public static string ForgotPassword_UserNameEmail_Empty {
            get {
                return ResourceManager.GetString("ForgotPassword_UserNameEmail_Empty", resourceCulture);
            }
        }
        
        public static string ForgotPassword_UserNameEmail_Hint {
            get {
                return ResourceManager.GetString("ForgotPassword_UserNameEmail_Hint", resourceCulture);
            }
        }
        
        public static string FreeUser_Policy_Notify_Header {
            get {
                return ResourceManager.GetString("FreeUser_Policy_Notify_Header", resourceCulture);
            }
        }
        
        public static string FreeUser_Policy_Notify_Message {
            get {
                return ResourceManager.GetString("FreeUser_Policy_Notify_Message", resourceCulture);
            }
        }
        
        public static string FreeUser_Policy_Notify_Title {
            get {
                return ResourceManager.GetString("FreeUser_Policy_Notify_Title", resourceCulture);
            }
        }
        
        public static string Generic_Apply_Label {
            get {
                return ResourceManager.GetString("Generic_Apply_Label", resourceCulture);
            }
        }
        
        public static string Generic_Cancel_Label {
            get {
                return ResourceManager.GetString("Generic_Cancel_Label", resourceCulture);
            }
        }
        
        public static string Generic_Done_Label {
            get {
                return ResourceManager.GetString("Generic_Done_Label", resourceCulture);
            }
        }
        
        public static string Generic_Edit_Label {
            get {
                return ResourceManager.GetString("Generic_Edit_Label", resourceCulture);
            }
        }
        
        public static string Generic_Error_Label {
            get {
                return ResourceManager.GetString("Generic_Error_Label", resourceCulture);
            }
        }
        
        public static string Generic_NoNetwork_Title {
            get {
                return ResourceManager.GetString("Generic_NoNetwork_Title", resourceCulture);
            }
        }
        
        public static string Generic_OK_Label {
            get {
                return ResourceManager.GetString("Generic_OK_Label", resourceCulture);
            }
        }
        
        public static string Generic_ServerError_Message {
            get {
                return ResourceManager.GetString("Generic_ServerError_Message", resourceCulture);
            }
        }
        
        public static string Group_Locked_Msg {
            get {
                return ResourceManager.GetString("Group_Locked_Msg", resourceCulture);
            }
        }
        
        public static string Incoming_Audio_Call {
            get {
                return ResourceManager.GetString("Incoming_Audio_Call", resourceCulture);
            }
        }
        
        public static string Incoming_Video_Call {
            get {
                return ResourceManager.GetString("Incoming_Video_Call", resourceCulture);
            }
        }
        
        public static string LoadImage_Error {
            get {
                return ResourceManager.GetString("LoadImage_Error", resourceCulture);
            }
        }
        
        public static string Login_Error_LoginFree {
            get {
                return ResourceManager.GetString("Login_Error_LoginFree", resourceCulture);
            }
        }
        
        public static string Login_Error_LoginMember {
            get {
                return ResourceManager.GetString("Login_Error_LoginMember", resourceCulture);
            }
        }
        
        public static string Login_Error_OrgSearch {
            get {
                return ResourceManager.GetString("Login_Error_OrgSearch", resourceCulture);
            }
        }
        
        public static string Login_Error_PasswordReset {
            get {
                return ResourceManager.GetString("Login_Error_PasswordReset", resourceCulture);
            }
        }
        
        public static string Login_Error_Reset {
            get {
                return ResourceManager.GetString("Login_Error_Reset", resourceCulture);
            }
        }
        
        public static string Login_Error_TokenFailed {
            get {
                return ResourceManager.GetString("Login_Error_TokenFailed", resourceCulture);
            }
        }
        
        public static string Login_Placeholder_Member {
            get {
                return ResourceManager.GetString("Login_Placeholder_Member", resourceCulture);
            }
        }
        
        public static string Login_Placeholder_OrgSearch {
            get {
                return ResourceManager.GetString("Login_Placeholder_OrgSearch", resourceCulture);
            }
        }
        
        public static string Login_Placeholder_Password {
            get {
                return ResourceManager.GetString("Login_Placeholder_Password", resourceCulture);
            }
        }
        
        public static string Login_Placeholder_ResetPassword {
            get {
                return ResourceManager.GetString("Login_Placeholder_ResetPassword", resourceCulture);
            }
        }
        
        public static string Login_Placeholder_SignUp {
            get {
                return ResourceManager.GetString("Login_Placeholder_SignUp", resourceCulture);
            }
        }
        
        public static string Login_Placeholder_Username {
            get {
                return ResourceManager.GetString("Login_Placeholder_Username", resourceCulture);
            }
        }
        
        public static string Login_Save_Email {
            get {
                return ResourceManager.GetString("Login_Save_Email", resourceCulture);
            }
        }
        
        public static string Login_Save_Username {
            get {
                return ResourceManager.GetString("Login_Save_Username", resourceCulture);
            }
        }
        
        public static string Login_Success_PasswordReset {
            get {
                return ResourceManager.GetString("Login_Success_PasswordReset", resourceCulture);
            }
        }
        
        public static string Network_Change_to_Private {
            get {
                return ResourceManager.GetString("Network_Change_to_Private", resourceCulture);
            }
        }
        
        public static string Network_Change_to_Public {
            get {
                return ResourceManager.GetString("Network_Change_to_Public", resourceCulture);
            }
        }
        
        public static string NewMessageDialog_Private {
            get {
                return ResourceManager.GetString("NewMessageDialog_Private", resourceCulture);
            }
        }
        
        public static string NewMessageDialog_Public {
            get {
                return ResourceManager.GetString("NewMessageDialog_Public", resourceCulture);
            }
        }
        
        public static string NewMessageDialog_Title {
            get {
                return ResourceManager.GetString("NewMessageDialog_Title", resourceCulture);
            }
        }
        
        public static string No_Network_Error {
            get {
                return ResourceManager.GetString("No_Network_Error", resourceCulture);
            }
        }
        
        public static string SytaLia_Logs_Off {
            get {
                return ResourceManager.GetString("SytaLia_Logs_Off", resourceCulture);
            }
        }
        
        public static string SytaLia_Logs_On {
            get {
                return ResourceManager.GetString("SytaLia_Logs_On", resourceCulture);
            }
        }
        
        public static string Passcode_Label {
            get {
                return ResourceManager.GetString("Passcode_Label", resourceCulture);
            }
        }
        
        public static string Passcode_Message_Logout {
            get {
                return ResourceManager.GetString("Passcode_Message_Logout", resourceCulture);
            }
        }
        
        public static string Passcode_Message_Must_Match {
            get {
                return ResourceManager.GetString("Passcode_Message_Must_Match", resourceCulture);
            }
        }
        
        public static string Passcode_Prompt_Confirm {
            get {
                return ResourceManager.GetString("Passcode_Prompt_Confirm", resourceCulture);
            }
        }
        
        public static string Passcode_Prompt_Disable {
            get {
                return ResourceManager.GetString("Passcode_Prompt_Disable", resourceCulture);
            }
        }
        
        public static string Passcode_Prompt_Enter {
            get {
                return ResourceManager.GetString("Passcode_Prompt_Enter", resourceCulture);
            }
        }
        
        public static string Passcode_Prompt_Setup {
            get {
                return ResourceManager.GetString("Passcode_Prompt_Setup", resourceCulture);
            }
        }
        
        public static string Passcode_Requirement_Disable {
            get {
                return ResourceManager.GetString("Passcode_Requirement_Disable", resourceCulture);
            }
        }
        
        public static string Passcode_Requirement_Enable {
            get {
                return ResourceManager.GetString("Passcode_Requirement_Enable", resourceCulture);
            }
        }
        
        public static string Profile_UpdateError_Title {
            get {
                return ResourceManager.GetString("Profile_UpdateError_Title", resourceCulture);
            }
        }
        
        public static string Profile_Views_Title {
            get {
                return ResourceManager.GetString("Profile_Views_Title", resourceCulture);
            }
        }
        
        public static string QuickRegistration_Error_EmailTaken {
            get {
                return ResourceManager.GetString("QuickRegistration_Error_EmailTaken", resourceCulture);
            }
        }
        
        public static string QuickRegistration_Error_UserNameEmpty {
            get {
                return ResourceManager.GetString("QuickRegistration_Error_UserNameEmpty", resourceCulture);
            }
        }
        
        public static string QuickRegistration_Error_UserNameTaken {
            get {
                return ResourceManager.GetString("QuickRegistration_Error_UserNameTaken", resourceCulture);
            }
        }
        
        public static string Registration_Error_ConfirmPasswordEmpty {
            get {
                return ResourceManager.GetString("Registration_Error_ConfirmPasswordEmpty", resourceCulture);
            }
        }
        
        public static string Registration_Error_EmailEmpty {
            get {
                return ResourceManager.GetString("Registration_Error_EmailEmpty", resourceCulture);
            }
        }
        
        public static string Registration_Error_ExistedEmail {
            get {
                return ResourceManager.GetString("Registration_Error_ExistedEmail", resourceCulture);
            }
        }
        
        public static string Registration_Error_ExistedUsername {
            get {
                return ResourceManager.GetString("Registration_Error_ExistedUsername", resourceCulture);
            }
        }
        
        public static string Registration_Error_PasswordEmpty {
            get {
                return ResourceManager.GetString("Registration_Error_PasswordEmpty", resourceCulture);
            }
        }
        
        public static string Registration_Error_PasswordLength {
            get {
                return ResourceManager.GetString("Registration_Error_PasswordLength", resourceCulture);
            }
        }
        
        public static string Registration_Error_PasswordNotMatch {
            get {
                return ResourceManager.GetString("Registration_Error_PasswordNotMatch", resourceCulture);
            }
        }
        
        public static string Registration_Error_PasswordNotSecure {
            get {
                return ResourceManager.GetString("Registration_Error_PasswordNotSecure", resourceCulture);
            }
        }
        
        public static string Registration_Error_SecurityQuestionAnswerEmpty {
            get {
                return ResourceManager.GetString("Registration_Error_SecurityQuestionAnswerEmpty", resourceCulture);
            }
        }
        
        public static string Registration_Error_SecurityQuestionKeyEmpty {
            get {
                return ResourceManager.GetString("Registration_Error_SecurityQuestionKeyEmpty", resourceCulture);
            }
        }
        
        public static string Registration_Error_SignUp {
            get {
                return ResourceManager.GetString("Registration_Error_SignUp", resourceCulture);
            }
        }
        
        public static string Registration_Error_Terms {
            get {
                return ResourceManager.GetString("Registration_Error_Terms", resourceCulture);
            }
        }
        
        public static string Registration_Quick_Failed {
            get {
                return ResourceManager.GetString("Registration_Quick_Failed", resourceCulture);
            }
        }
        
        public static string Registration_Quick_UsedLink {
            get {
                return ResourceManager.GetString("Registration_Quick_UsedLink", resourceCulture);
            }
        }
        
        public static string Registration_SecurityQuestion_Hint {
            get {
                return ResourceManager.GetString("Registration_SecurityQuestion_Hint", resourceCulture);
            }
        }
        
        public static string Settings_Log_FailMessage {
            get {
                return ResourceManager.GetString("Settings_Log_FailMessage", resourceCulture);
            }
        }
        
        public static string Settings_LogView_Label {
            get {
                return ResourceManager.GetString("Settings_LogView_Label", resourceCulture);
            }
        }
        
        public static string Settings_LogView_PreLabel {
            get {
                return ResourceManager.GetString("Settings_LogView_PreLabel", resourceCulture);
            }
        }
        
        public static string SlideCancelHint_Release {
            get {
                return ResourceManager.GetString("SlideCancelHint_Release", resourceCulture);
            }
        }
        
        public static string SlideCancelHint_Slide {
            get {
                return ResourceManager.GetString("SlideCancelHint_Slide", resourceCulture);
            }
        }
        
        public static string SSOLogin_Back_Button {
            get {
                return ResourceManager.GetString("SSOLogin_Back_Button", resourceCulture);
            }
        }
        
        public static string Threads_Title {
            get {
                return ResourceManager.GetString("Threads_Title", resourceCulture);
            }
        }
        
        public static string URE_Error_ChatServer {
            get {
                return ResourceManager.GetString("URE_Error_ChatServer", resourceCulture);
            }
        }
        
        public static string URE_Error_DataService {
            get {
                return ResourceManager.GetString("URE_Error_DataService", resourceCulture);
            }
        }
        
        public static string URE_Error_Expired {
            get {
                return ResourceManager.GetString("URE_Error_Expired", resourceCulture);
            }
        }
        
        public static string URE_Error_Lock {
            get {
                return ResourceManager.GetString("URE_Error_Lock", resourceCulture);
            }
        }
        
        public static string URE_Error_TVM_Generic {
            get {
                return ResourceManager.GetString("URE_Error_TVM_Generic", resourceCulture);
            }
        }
        
        public static string URE_Error_Wipe {
            get {
                return ResourceManager.GetString("URE_Error_Wipe", resourceCulture);
            }
        }
        
        public static string URE_Header_Expired {
            get {
                return ResourceManager.GetString("URE_Header_Expired", resourceCulture);
            }
        }
        
        public static string URE_Header_Lock {
            get {
                return ResourceManager.GetString("URE_Header_Lock", resourceCulture);
            }
        }
        
        public static string URE_Header_Wipe {
            get {
                return ResourceManager.GetString("URE_Header_Wipe", resourceCulture);
            }
        }
    }
}
