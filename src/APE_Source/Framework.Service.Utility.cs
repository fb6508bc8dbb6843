/*
 * Wraps library and controller types in small service classes for file access, configuration,
 * notifications, registry keys, processes, logging and firmware settings such as passwords, boot
 * order and asset tag. Most methods pass their arguments straight through and return the callee's
 * result. Int15 is the exception: its static constructor picks one of two back ends once per
 * process and stores the choice in a static flag that every instance reads. Logger builds one
 * static StreamWriter when the type is first used, and every Logger hands that writer to its base
 * class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using System.Collections;
using System.Management;

using Framework.Library.Enum;
using Framework.Library.Struct;
using Framework.Model.Controller;
using Framework.Utility.CommonFunctions;


namespace Framework.Service.Utility
{
    /// <summary>
    /// This class is named File, so inside this namespace it hides System.IO.File; code here that
    /// needs the framework type must qualify it.
    /// </summary>
    public class File
    {
        /// <summary>
        /// Each File instance creates its own library object, so separate File instances share no
        /// state through this field.
        /// </summary>
        Utility_File_Lib instFileLib = new Utility_File_Lib();

        public StreamWriter CreateText(string path)
        {
           return instFileLib.CreateText(path);
            
        }

        public FileStream Open(string path, FileMode mode, FileAccess access, FileShare share)
        {
           return instFileLib.Open(path, mode, access, share);
        }

        public FileStream OpenRead(string path)
        {
          return  instFileLib.OpenRead(path);
        }

        public StreamReader OpenText(string path)
        {
            return instFileLib.OpenText(path);
        }

        public FileStream OpenWrite(string path)
        {
            return instFileLib.OpenWrite(path);
        }

        public bool DeleteFile(string path)
        {
            return instFileLib.DeleteFile(path);
        }

        public bool DeleteDIR(string path, bool recursive)
        {
            return instFileLib.DeleteDIR(path, recursive);
        }
    }

    /// <summary>
    /// Every method calls a static member of Utility_Config_Lib, so all Configuration instances act
    /// on the same underlying store.
    /// </summary>
    public class Configuration
    {
        public void Write(string eAPName, SettingScope Scope, string VariableName, string VariableValue, ArrayList aryParams)
        {
            Utility_Config_Lib.Write(eAPName, Scope, VariableName, VariableValue, aryParams);
        }
        public ArrayList Read(string eAPName, SettingScope Scope, string VariableName)
        {
            return Utility_Config_Lib.Read(eAPName, Scope, VariableName);
        }

        public bool Exist(string eAPName, SettingScope Scope, string VariableName)
        {
            return Utility_Config_Lib.Exist(eAPName, Scope, VariableName);
        }

        public void Remove(string eAPName, SettingScope Scope, string VariableName)
        {
            Utility_Config_Lib.Remove(eAPName, Scope, VariableName);
        }
    }

    public class Notification
    {
        /// <summary>
        /// The controller is read from NotificationCtrlSingleton.notificationControl when each
        /// instance is built. A controller assigned there later is not seen by instances that
        /// already exist.
        /// </summary>
        NotificationCtrl instNotifyEx = NotificationCtrlSingleton.notificationControl;

        public void SetNotification(string Message, string IconPath, string ClickAction, NotifySeverity Severity)
        {
            instNotifyEx.SetNotification(Message, IconPath, ClickAction, Severity);
        }

        /// <summary>
        /// This overload differs from the one above only in taking a ProcessParam click action
        /// instead of a string.
        /// </summary>
        public void SetNotification(string Message, string IconPath, ProcessParam ClickAction, NotifySeverity Severity)
        {
            instNotifyEx.SetNotification(Message, IconPath, ClickAction, Severity);
        }
    }

    /// <summary>
    /// Like File, this class name hides Microsoft.Win32.Registry in this namespace, which is why
    /// the static constructor below writes the fully qualified name.
    /// </summary>
    public class Registry
    {
        Utility_Registry_Lib instRegLib = new Utility_Registry_Lib();

        public RegistryKey OpenSubKey(RegistryRoot regRoot, string name, bool writeable)
        {
            return instRegLib.OpenSubKey(regRoot, name, writeable);
        }
        public RegistryKey CreateSubKey(RegistryRoot regRoot, string subkey)
        {
            return instRegLib.CreateSubKey(regRoot, subkey);
        }

    }

    public class Int15
    {
        private static readonly INT15Ctrl Int15Controller = new INT15Ctrl();
        public ManagementObject tempInstance = new ManagementObject();
        /// <summary>
        /// Set only by the static constructor. Every method below reads it to choose between
        /// Int15Controller and instInt15.
        /// </summary>
        private static bool bUseWMI = false;

        /// <summary>
        /// Stays null when the WMI path is chosen, so each method must test bUseWMI before using
        /// it.
        /// </summary>
        public static Int15Interface instInt15 = null;    

        /// <summary>
        /// The registry decides which back ends are tried. If the key or its ForceInt15 value is
        /// missing, the controller is tried. If the value is "0", the controller is also tried. Any
        /// other value skips the controller and goes straight to the INT 15 library. The INT 15
        /// library is also used when the controller attempt returns false.
        /// </summary>
        static Int15()
        {
            //Check which method is called for INT 15
            bool bFoundWMI = false;
           
            RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Alririo\\Empowering Technology 3.0\\Framework", false);

            if (regKey != null && regKey.GetValue("ForceInt15") != null)
            {
                if (regKey.GetValue("ForceInt15").ToString() == "0")
                {
                    bFoundWMI = Int15Controller.GetInt15Instance();
                }
                regKey.Close();
            }
            else
            {
                bFoundWMI = Int15Controller.GetInt15Instance();
            }
         
            if (bFoundWMI)
            {
                bUseWMI = true;
            }
            else
            {
                // use INT 15
                Utility_Int15_Lib tempLibInt15 = new Utility_Int15_Lib();
               
                //Call With Framework DataObject
                instInt15 = tempLibInt15.GetInt15Funcs(Utility_Int15_Lib.CallFrom.DataObject);
            }
        }


        private void obrwrapper_OBRPushedEventLocally()
        {
        } 
     
        /// <summary>
        /// Calls the controller again but discards the result. It does not change bUseWMI or
        /// instInt15, so the back end chosen at type load stays in use.
        /// </summary>
        public void GetInt15Instance()
        {
            Int15Controller.GetInt15Instance();
        }

        /// <summary>
        /// On the WMI path no port data is read, and the caller gets null instead of a byte array.
        /// </summary>
        public Byte[] GetSerPortState(int indOfSerPort)
        {
            if (bUseWMI)
                return null;
            else
                return instInt15.GetSerPortState(indOfSerPort);
        }

        /// <summary>
        /// On the WMI path this returns 0 without querying anything.
        /// </summary>
        public int GetParPortState(int indOfParPort)
        {
            if (bUseWMI)
                return 0;
            else
                return instInt15.GetParPortState(indOfParPort);
        }

        /// <summary>
        /// On the WMI path nothing is changed, yet the method still returns true.
        /// </summary>
        public bool EnDisablePassword(bool bEnable, PasswordType PasswordType)
        {
            if (bUseWMI)
                return true;
            else
                return instInt15.EnDisablePassword(bEnable, PasswordType);
        }

        public bool CheckPasswordExistence(PasswordType PasswordType)
        {
            if (bUseWMI)
                return Int15Controller.CheckPasswordExistence(PasswordType);
            else
                return instInt15.CheckPasswordExistence(PasswordType);
        }

        public bool SetPassword(PasswordType PasswordType, string strPassword)
        {
            if (bUseWMI)
                return Int15Controller.SetPassword(PasswordType, strPassword);
            else
                return instInt15.SetPassword(PasswordType, strPassword);
        }

        public bool CheckPassword(PasswordType PasswordType, string strPassword)
        {
            if (bUseWMI)
                return Int15Controller.CheckPassword(PasswordType, strPassword);
            else
                return instInt15.CheckPassword(PasswordType, strPassword);
        }

        public bool RemoveBIOSPassword(PasswordType PasswordType)
        {
            if (bUseWMI)
                return Int15Controller.RemoveBIOSPassword(PasswordType);
            else
                return instInt15.RemoveBIOSPassword(PasswordType);
        }

        public int[] GetBootSequence()
        {
            if (bUseWMI)
                return Int15Controller.GetBootSequence();
            else
                return instInt15.GetBootSequence();
        }

        public bool SetBootSequence(int[] aryBootSequence)
        {
            if (bUseWMI)
                return Int15Controller.SetBootSequence(aryBootSequence);
            else
                return instInt15.SetBootSequence(aryBootSequence);
        }

        /// <summary>
        /// On the WMI path this returns an empty string, while SetAssetTag still reaches the
        /// controller. A tag written there therefore cannot be read back through this class.
        /// </summary>
        public string GetAssetTag()
        {
            if (bUseWMI)
                return "";
            else
                return instInt15.GetAssetTag();
        }

        public bool SetAssetTag(string AssetTag)
        {
            if (bUseWMI)
                return Int15Controller.SetAssetTag(AssetTag);
            else
                return instInt15.SetAssetTag(AssetTag);
        }

        public bool GetFastBootStatus()
        {
            if (bUseWMI)
                return Int15Controller.GetFastBootStatus();
            else
                return instInt15.GetFastBootStatus();
        }

        public bool SetFastBootStatus(bool FastBootStatus)
        {
            if (bUseWMI)
                return Int15Controller.SetFastBootStatus(FastBootStatus);
            else
                return instInt15.SetFastBootStatus(FastBootStatus);
        }

        public bool GetD2DEnableStatus()
        {
            if (bUseWMI)
                return Int15Controller.GetD2DEnableStatus();
            else
                return instInt15.GetD2DEnableStatus();
        }

        public bool EnableOBREvent(bool bEnable)
        {
           if(bUseWMI)
                return Int15Controller.EnableOBREvent(bEnable);
                else
                return instInt15.EnableOBREvent(bEnable);
        }

        /// <summary>
        /// Only the INT 15 back end reports an OBR state. The WMI path returns 0.
        /// </summary>
        public int GetOBRState()
        {
            if (!bUseWMI)
                return instInt15.GetOBRState();
            else
                return 0;
        }

        /// <summary>
        /// On the WMI path this does nothing, since there is no INT 15 state to clear.
        /// </summary>
        public void ClearOBRState()
        {
            if (!bUseWMI)
                instInt15.ClearOBRState();
            
        }

    }

    public class ProcessCtrl
    {
        public void ExecuteProcess(ProcessRunType RunType, ProcessParam startInfo)
        {
            Utility_Process_Lib.ExecuteProcess(RunType, startInfo);
        }

        public void KillProcess(string ProcessName)
        {
            Utility_Process_Lib.KillProcess(ProcessName);
        }

    }

    public class Logger : Utility_Log_Lib
    {
        /// <summary>
        /// Static initializers run in text order, so instFile must stay above sw. Moving it below
        /// would make the next line use a null reference.
        /// </summary>
        static File instFile = new File();
        /// <summary>
        /// The relative path resolves against the process's current directory at the moment Logger
        /// is first touched. The writer is shared by every Logger for the life of the process.
        /// </summary>
        private static StreamWriter sw = instFile.CreateText("LogConfigTemp.xml");

        /// <summary>
        /// Both constructors pass the same shared writer to the base class. They differ only in
        /// whether a severity level is given.
        /// </summary>
        public Logger(LogSeverityLevel logSeverity, String loggerName) : base(logSeverity, loggerName, sw)
        {
        }

        public Logger(String loggerName): base(loggerName, sw)
        {
        }
    }
}
