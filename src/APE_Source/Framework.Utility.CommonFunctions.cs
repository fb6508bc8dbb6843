/*
 * Thin helpers over files, the registry, processes and XML log lines, plus the interface for the
 * BIOS calls. Utility_Config_Lib builds on Utility_Registry_Lib, keeping each setting as a value
 * under a per-application key, one string or a string list. Utility_Log_Lib writes one escaped XML
 * element per line to a writer the caller supplies.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using Microsoft.Win32;

using Framework.Library.Enum;
using Framework.Library.Struct;


namespace Framework.Utility.CommonFunctions
{
    public class Utility_File_Lib
    {
        public StreamWriter CreateText(string path) => File.CreateText(path);

        public FileStream Open(string path, FileMode mode, FileAccess access, FileShare share) => File.Open(path, mode, access, share);

        public FileStream OpenRead(string path) => File.OpenRead(path);

        public StreamReader OpenText(string path) => File.OpenText(path);

        public FileStream OpenWrite(string path) => File.OpenWrite(path);

        public bool DeleteFile(string path)
        {
            // The check lets callers tell whether anything was deleted.
            if (!File.Exists(path))
                return false;
            File.Delete(path);
            return true;
        }

        public bool DeleteDIR(string path, bool recursive)
        {
            if (!Directory.Exists(path))
                return false;
            // With recursive false, Directory.Delete throws IOException when the directory is not
            // empty.
            Directory.Delete(path, recursive);
            return true;
        }
    }

    public class Utility_Registry_Lib
    {
        /// <summary>
        /// Order must match RegistryRoot, since its members are cast to an index here; e.g.
        /// CurrentUser (1) selects Registry.CurrentUser.
        /// </summary>
        private static RegistryKey[] aryRootKeys = { Registry.ClassesRoot, Registry.CurrentUser, Registry.LocalMachine, Registry.Users, Registry.CurrentConfig };

        public RegistryKey OpenSubKey(RegistryRoot regRoot, string name, bool writeable) => aryRootKeys[(int)regRoot].OpenSubKey(name, writeable);

        public RegistryKey CreateSubKey(RegistryRoot regRoot, string subkey) => aryRootKeys[(int)regRoot].CreateSubKey(subkey);
    }

    public class Utility_Config_Lib
    {
        /// <summary>
        /// CreateSubKey opens the key or creates it, so even Read, Exist and Remove create the
        /// application's key when absent. GlobalSetting maps to LocalMachine and any other scope to
        /// CurrentUser.
        /// </summary>
        private static RegistryKey OpenConfigKey(string eAPName, SettingScope Scope) =>
            new Utility_Registry_Lib().CreateSubKey(Scope == SettingScope.GlobalSetting ? RegistryRoot.LocalMachine : RegistryRoot.CurrentUser, "Software\\Alririo\\Empowering Technology 3.0\\" + eAPName);

        /// <summary>
        /// One string is stored as a plain string value, more as a multi-string: "1" with params
        /// {"2"} stores {"1","2"}, while "3" with null stores "3". ToArray throws
        /// InvalidCastException if a parameter is not a string.
        /// </summary>
        public static void Write(string eAPName, SettingScope Scope, string VariableName, string VariableValue, ArrayList aryParams)
        {
            ArrayList aryValues = new ArrayList { VariableValue };
            if (aryParams != null)
                aryValues.AddRange(aryParams);
            using (RegistryKey regKey = OpenConfigKey(eAPName, Scope))
                regKey.SetValue(VariableName, aryValues.Count == 1 ? (object)VariableValue : aryValues.ToArray(typeof(string)));
        }

        public static ArrayList Read(string eAPName, SettingScope Scope, string VariableName)
        {
            using (RegistryKey regKey = OpenConfigKey(eAPName, Scope))
            {
                object objValue = regKey.GetValue(VariableName);
                // A string array comes back element by element, a missing value as an empty list,
                // and any other type as its single ToString text.
                return new ArrayList(objValue as string[] ?? (objValue == null ? new string[0] : new[] { objValue.ToString() }));
            }
        }

        /// <summary>
        /// Also false for a multi-string value with no entries, since that reads back as an empty
        /// list.
        /// </summary>
        public static bool Exist(string eAPName, SettingScope Scope, string VariableName) => Read(eAPName, Scope, VariableName).Count > 0;

        public static void Remove(string eAPName, SettingScope Scope, string VariableName)
        {
            // Passing false makes deleting a missing value a no-op instead of an exception.
            using (RegistryKey regKey = OpenConfigKey(eAPName, Scope))
                regKey.DeleteValue(VariableName, false);
        }
    }

    public class Utility_Process_Lib
    {
        public static void ExecuteProcess(ProcessRunType RunType, ProcessParam startInfo)
        {
            Process process = Process.Start(startInfo.FileName, startInfo.Arguments);
            if (RunType == ProcessRunType.WaitForExit)
                process.WaitForExit();
        }

        public static void KillProcess(string ProcessName)
        {
            foreach (Process process in Process.GetProcessesByName(ProcessName))
                process.Kill();
        }
    }

    public class Utility_Log_Lib
    {
        private LogSeverityLevel logSeverity;
        private String loggerName;
        private StreamWriter sw;

        public Utility_Log_Lib(LogSeverityLevel logSeverity, String loggerName, StreamWriter sw)
        {
            this.logSeverity = logSeverity;
            this.loggerName = loggerName;
            this.sw = sw;
        }

        public Utility_Log_Lib(String loggerName, StreamWriter sw) : this(LogSeverityLevel.Debug, loggerName, sw)
        {
        }

        public void Log(LogSeverityLevel severity, String message)
        {
            // Relies on the enum order Debug < Info < Warning < Error < Fatal: a Warning logger
            // drops Info but keeps Warning and above.
            if (severity < logSeverity)
                return;
            // Locking the writer serializes lines from every logger sharing it, and Flush pushes
            // each line to the stream before the lock is released.
            lock (sw)
            {
                // XElement escapes the text, so "a<&" becomes a&lt;&amp;, and DisableFormatting
                // keeps each element on one line.
                sw.WriteLine(new XElement("Log", new XAttribute("Time", DateTime.Now), new XAttribute("Logger", loggerName), new XAttribute("Severity", severity), message).ToString(SaveOptions.DisableFormatting));
                sw.Flush();
            }
        }
    }

    public interface Int15Interface
    {
        Byte[] GetSerPortState(int indOfSerPort);
        int GetParPortState(int indOfParPort);
        bool EnDisablePassword(bool bEnable, PasswordType PasswordType);
        bool CheckPasswordExistence(PasswordType PasswordType);
        bool SetPassword(PasswordType PasswordType, string strPassword);
        bool CheckPassword(PasswordType PasswordType, string strPassword);
        bool RemoveBIOSPassword(PasswordType PasswordType);
        int[] GetBootSequence();
        bool SetBootSequence(int[] aryBootSequence);
        string GetAssetTag();
        bool SetAssetTag(string AssetTag);
        bool GetFastBootStatus();
        bool SetFastBootStatus(bool FastBootStatus);
        bool GetD2DEnableStatus();
        bool EnableOBREvent(bool bEnable);
        int GetOBRState();
        void ClearOBRState();
    }
}
