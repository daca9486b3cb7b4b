// Stand-in for the package Volo.Abp.Settings, which is not served here: only the members that src/ uses.
namespace Volo.Abp.Settings
{
    /// <summary>
    /// Where a provider adds its setting definitions.
    /// </summary>
    public interface ISettingDefinitionContext
    {
    }

    /// <summary>
    /// Base of the classes that define a module's settings.
    /// </summary>
    public abstract class SettingDefinitionProvider
    {
        public abstract void Define(ISettingDefinitionContext context);
    }
}
