using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Module;

/// <summary>
/// Holds the types shared by the module's layers; it registers nothing of its own.
/// </summary>
public class ModuleDomainSharedModule : AbpModule
{

}
