/*
 * Enumerations for setting scope, notification severity, registry hive, BIOS password kind,
 * process waiting and log level.
 */
namespace Framework.Library.Enum
{
    public enum SettingScope { GlobalSetting, UserSetting }

    public enum NotifySeverity { Info = 1, Warning, Error }

    public enum RegistryRoot { ClassesRoot, CurrentUser, LocalMachine, Users, CurrentConfig }

    public enum PasswordType { Supervisor, User, HDD }

    public enum ProcessRunType { NoWait, WaitForExit }

    public enum LogSeverityLevel { Debug, Info, Warning, Error, Fatal }
}
