/*
 * ABP domain module that loads after the DDD domain and shared modules.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Module;

[DependsOn(
    typeof(AbpDddDomainModule),
    typeof(ModuleDomainSharedModule)
    )]
public class ModuleDomainModule : AbpModule
{

}
