/*
 * Setting provider whose Define is empty, so it registers no settings.
 */
using Volo.Abp.Settings;

namespace QuaviNia.XTime.Module.Settings;

public class ModuleSettingDefinitionProvider : SettingDefinitionProvider
{
    public override void Define(ISettingDefinitionContext context)
    {
    }
}
