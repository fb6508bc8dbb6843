/*
 * Drives a tray NotifyIcon that shows balloon messages and starts a process when a balloon is
 * clicked, and a WMI object whose methods read and change BIOS settings. Callers reach the
 * notifier through one static instance, so they share one icon and one pending click action.
 * INT15Ctrl needs GetInt15Instance to succeed first, because every other method calls into the
 * object it binds.
 */
using System.Drawing;
using System.Management;
using System.Windows.Forms;

using Framework.Library.Enum;
using Framework.Library.Struct;
using Framework.Utility.CommonFunctions;


namespace Framework.Model.Controller
{
    public class NotificationCtrlSingleton
    {
        public static NotificationCtrl notificationControl = new NotificationCtrl();
    }

    public class NotificationCtrl
    {
        public NotifyIcon instNotifyIcon = new NotifyIcon();
        private ProcessParam clickAction;

        public NotificationCtrl()
        {
            // The handler reads clickAction when the click happens, so a click on an older balloon
            // runs whatever the latest SetNotification stored.
            instNotifyIcon.BalloonTipClicked += delegate { Utility_Process_Lib.ExecuteProcess(ProcessRunType.NoWait, clickAction); };
        }

        public void SetNotification(string Message, string IconPath, ProcessParam ClickAction, NotifySeverity Severity)
        {
            clickAction = ClickAction;
            instNotifyIcon.Icon = new Icon(IconPath);
            instNotifyIcon.Visible = true;
            instNotifyIcon.BalloonTipTitle = "Empowering Technology";
            instNotifyIcon.BalloonTipText = Message;
            // NotifySeverity starts at 1, so Info, Warning and Error cast onto the ToolTipIcon
            // members of the same names.
            instNotifyIcon.BalloonTipIcon = (ToolTipIcon)Severity;
            instNotifyIcon.ShowBalloonTip(5000);
        }

        public void SetNotification(string Message, string IconPath, string ClickAction, NotifySeverity Severity)
        {
            // Arguments stays null, so a click starts the program with no arguments.
            SetNotification(Message, IconPath, new ProcessParam { FileName = ClickAction }, Severity);
        }
    }

    public class INT15Ctrl
    {
        private ManagementObject instWMI;

        public bool GetInt15Instance()
        {
            try
            {
                // The @ key names the single instance of that WMI class; if Get cannot fetch it,
                // the ManagementException it throws becomes a false result.
                instWMI = new ManagementObject("root\\WMI:Alririo_BIOS=@");
                instWMI.Get();
                return true;
            }
            catch (ManagementException)
            {
                return false;
            }
        }

        /// <summary>
        /// Before a successful GetInt15Instance, instWMI is null and this throws
        /// NullReferenceException; the cast throws if the WMI method returns another type.
        /// </summary>
        private T InvokeWMI<T>(string methodName, params object[] args) => (T)instWMI.InvokeMethod(methodName, args);

        public bool CheckPasswordExistence(PasswordType PasswordType) => InvokeWMI<bool>("CheckPasswordExistence", PasswordType);

        public bool SetPassword(PasswordType PasswordType, string strPassword) => InvokeWMI<bool>("SetPassword", PasswordType, strPassword);

        public bool CheckPassword(PasswordType PasswordType, string strPassword) => InvokeWMI<bool>("CheckPassword", PasswordType, strPassword);

        public bool RemoveBIOSPassword(PasswordType PasswordType) => InvokeWMI<bool>("RemoveBIOSPassword", PasswordType);

        public int[] GetBootSequence() => InvokeWMI<int[]>("GetBootSequence");

        public bool SetBootSequence(int[] aryBootSequence) => InvokeWMI<bool>("SetBootSequence", aryBootSequence);

        public bool SetAssetTag(string AssetTag) => InvokeWMI<bool>("SetAssetTag", AssetTag);

        public bool GetFastBootStatus() => InvokeWMI<bool>("GetFastBootStatus");

        public bool SetFastBootStatus(bool FastBootStatus) => InvokeWMI<bool>("SetFastBootStatus", FastBootStatus);

        public bool GetD2DEnableStatus() => InvokeWMI<bool>("GetD2DEnableStatus");

        public bool EnableOBREvent(bool bEnable) => InvokeWMI<bool>("EnableOBREvent", bEnable);
    }
}
