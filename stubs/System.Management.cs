// Stand-in for WMI, which Mono lacks: with no WMI service here, it finds no object, as WMI does for a missing one.
namespace System.Management
{
    public class ManagementObject
    {
        public ManagementObject(string path = null)
        {
        }

        /// <summary>
        /// This stub always throws here, while real WMI throws only when the object is missing.
        /// </summary>
        public void Get() => throw new ManagementException("Not found");

        public object InvokeMethod(string methodName, object[] args) => throw new ManagementException("Not found");
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }
}
