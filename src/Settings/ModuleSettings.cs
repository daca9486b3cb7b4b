/*
 * Holds one constant, the settings group name string "Module".
 */
namespace QuaviNia.XTime.Module.Settings;
public static class ModuleSettings
{
    public const string GroupName = "Module";
}
