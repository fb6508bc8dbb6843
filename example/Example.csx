// An eAP's use of the library: a user setting, the boot sequence and a log line.
using Framework.Library.Enum;
using Framework.Service.Utility;

Configuration config = new Configuration();
config.Write("Example", SettingScope.UserSetting, "Greeting", "hello", null);
print("Setting: " + config.Read("Example", SettingScope.UserSetting, "Greeting")[0]);
print("Boot sequence: " + string.Join(",", new Int15().GetBootSequence()));
new Logger("Example").Log(LogSeverityLevel.Info, "Example ran");
print("Logged to LogConfigTemp.xml");
