/*
 * xUnit facts that run the file, registry, process, configuration, notification, INT15 and logging
 * helpers against the real machine and check their visible effects. Each fact gets its own random
 * temp path because xUnit builds a new class instance per test. They rely on cp and /bin/sleep, on
 * app.ico three folders above the working directory, and on LogConfigTemp.xml in the working
 * directory.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

using Framework.Library.Enum;
using Framework.Library.Struct;
using Framework.Model.Controller;
using Framework.Utility.CommonFunctions;


namespace Framework.Service.Utility.Tests
{
    public class UtilityTests
    {
        string path = Path.GetTempPath() + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public void FileWritesReadsAndDeletes()
        {
            File file = new File();
            using (StreamWriter writer = file.CreateText(path))
                writer.Write("hi");
            Assert.Equal("hi", file.OpenText(path).ReadToEnd());
            Assert.True(file.DeleteFile(path));
            Assert.False(file.DeleteFile(path));
            // The same path is reused as a directory once the file is gone.
            Assert.True(file.DeleteDIR(Directory.CreateDirectory(path).FullName, true));
        }

        [Fact]
        public void RegistryCreatesAndOpensKeys()
        {
            new Registry().CreateSubKey(RegistryRoot.CurrentUser, "Software\\T").SetValue("A", "1");
            Assert.Equal("1", new Registry().OpenSubKey(RegistryRoot.CurrentUser, "Software\\T", false).GetValue("A"));
        }

        [Fact]
        public void ProcessCtrlWaitsAndKillsByName()
        {
            ProcessCtrl processCtrl = new ProcessCtrl();
            // Copying /bin/sleep to the temp path gives the process a unique name; waiting makes
            // sure the copy exists before it runs.
            processCtrl.ExecuteProcess(ProcessRunType.WaitForExit, new ProcessParam { FileName = "cp", Arguments = "/bin/sleep " + path });
            processCtrl.ExecuteProcess(ProcessRunType.NoWait, new ProcessParam { FileName = path, Arguments = "60" });
            // The process name is the eight hex characters, so the lookup finds only this run's
            // copy.
            Process process = Process.GetProcessesByName(Path.GetFileName(path))[0];
            processCtrl.KillProcess(Path.GetFileName(path));
            // True only if the kill ended the 60-second sleep within five seconds.
            Assert.True(process.WaitForExit(5000));
            System.IO.File.Delete(path);
        }

        [Fact]
        public void ConfigurationWritesReadsAndRemoves()
        {
            Configuration config = new Configuration();
            // User scope gets a two-item list and global scope a single value, so both storage
            // shapes are read back.
            config.Write("T", SettingScope.UserSetting, "A", "1", new ArrayList { "2" });
            config.Write("T", SettingScope.GlobalSetting, "A", "3", null);
            Assert.Equal(new ArrayList { "1", "2" }, config.Read("T", SettingScope.UserSetting, "A"));
            Assert.True(config.Exist("T", SettingScope.GlobalSetting, "A"));
            config.Remove("T", SettingScope.GlobalSetting, "A");
            Assert.False(config.Exist("T", SettingScope.GlobalSetting, "A"));
        }

        [Fact]
        public void NotificationShowsBalloon()
        {
            // The assertion reads the singleton's icon, so it passes only if the call below
            // updates that shared instance.
            NotifyIcon icon = NotificationCtrlSingleton.notificationControl.instNotifyIcon;
            new Notification().SetNotification("1", "../../../app.ico", "true", NotifySeverity.Warning);
            // Warning is NotifySeverity 2, which casts to ToolTipIcon.Warning.
            Assert.Equal("True 1 Warning", icon.Visible + " " + icon.BalloonTipText + " " + icon.BalloonTipIcon);
        }

        [Fact]
        public void Int15KeepsPasswordsBootSequenceAndOBRState()
        {
            Int15 int15 = new Int15();
            Assert.True(int15.SetPassword(PasswordType.HDD, "pw") && int15.CheckPassword(PasswordType.HDD, "pw"));
            Assert.True(int15.RemoveBIOSPassword(PasswordType.HDD));
            int15.SetBootSequence(new[] { 2, 0, 1, 3 });
            Assert.Equal(new[] { 2, 0, 1, 3 }, int15.GetBootSequence());
            int15.EnableOBREvent(true);
            // PressOBRKey sets the state only while the OBR event is enabled, which the previous
            // line does through shared static state.
            Utility_Int15_Lib.PressOBRKey();
            Assert.Equal(1, int15.GetOBRState());
        }

        [Fact]
        public void LoggerWritesMessagesAtOrAboveItsLevel()
        {
            // Info ranks below Warning, so this message must not appear in the file.
            new Logger(LogSeverityLevel.Warning, "W").Log(LogSeverityLevel.Info, "no");
            new Logger(LogSeverityLevel.Warning, "W").Log(LogSeverityLevel.Warning, "a<&");
            new Logger("All").Log(LogSeverityLevel.Debug, "b");
            string[] aryLines = new StreamReader(new File().Open("LogConfigTemp.xml", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)).ReadToEnd().Split('\n');
            Assert.EndsWith("Logger=\"W\" Severity=\"Warning\">a&lt;&amp;</Log>", aryLines[0]);
            Assert.EndsWith("Logger=\"All\" Severity=\"Debug\">b</Log>", aryLines[1]);
        }
    }
}
