/*
 * Names the program to start and its argument string for Utility_Process_Lib.ExecuteProcess.
 */
namespace Framework.Library.Struct
{
    public struct ProcessParam
    {
        public string FileName;
        public string Arguments;
    }
}
