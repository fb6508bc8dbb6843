// Stand-in for the BIOS's INT 15h functions, which these machines lack: it keeps the settings in memory.
using System;
using System.Collections.Generic;

using Framework.Library.Enum;


namespace Framework.Utility.CommonFunctions
{
    public class Utility_Int15_Lib : Int15Interface
    {
        public enum CallFrom
        {
            DataObject
        }

        private static Dictionary<PasswordType, string> dicPasswords = new Dictionary<PasswordType, string>();
        private static int[] aryBootSequence = { 0, 1, 2, 3 };
        private static string strAssetTag = "";
        private static bool bFastBoot, bOBREvent;
        private static int iOBRState;
        private static Byte[][] arySerPortStates = { new Byte[] { 1 }, new Byte[] { 1 } };
        private static int[] aryParPortStates = { 1 };

        public Int15Interface GetInt15Funcs(CallFrom callFrom) => this;

        public static void PressOBRKey()
        {
            if (bOBREvent)
                iOBRState = 1;
        }

        public Byte[] GetSerPortState(int indOfSerPort) => arySerPortStates[indOfSerPort];

        public int GetParPortState(int indOfParPort) => aryParPortStates[indOfParPort];

        public bool EnDisablePassword(bool bEnable, PasswordType PasswordType) => CheckPasswordExistence(PasswordType);

        public bool CheckPasswordExistence(PasswordType PasswordType) => dicPasswords.ContainsKey(PasswordType);

        public bool SetPassword(PasswordType PasswordType, string strPassword)
        {
            dicPasswords[PasswordType] = strPassword;
            return true;
        }

        public bool CheckPassword(PasswordType PasswordType, string strPassword)
        {
            string strStored;
            return dicPasswords.TryGetValue(PasswordType, out strStored) && strStored == strPassword;
        }

        public bool RemoveBIOSPassword(PasswordType PasswordType) => dicPasswords.Remove(PasswordType);

        public int[] GetBootSequence() => aryBootSequence;

        public bool SetBootSequence(int[] aryBootSequence)
        {
            Utility_Int15_Lib.aryBootSequence = aryBootSequence;
            return true;
        }

        public string GetAssetTag() => strAssetTag;

        public bool SetAssetTag(string AssetTag)
        {
            strAssetTag = AssetTag;
            return true;
        }

        public bool GetFastBootStatus() => bFastBoot;

        public bool SetFastBootStatus(bool FastBootStatus)
        {
            bFastBoot = FastBootStatus;
            return true;
        }

        public bool GetD2DEnableStatus() => true;

        public bool EnableOBREvent(bool bEnable)
        {
            bOBREvent = bEnable;
            return true;
        }

        public int GetOBRState() => iOBRState;

        public void ClearOBRState() => iOBRState = 0;
    }
}
