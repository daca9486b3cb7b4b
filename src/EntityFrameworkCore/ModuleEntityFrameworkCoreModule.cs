using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Module.Module;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Module.EntityFrameworkCore;

/// <summary>
/// Keeps the module's rows in SQLite, at the connection string named
/// ModuleDbProperties.ConnectionStringName; the host creates the tables.
/// </summary>
[DependsOn(typeof(ModuleDomainModule))]
public class ModuleEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var connectionString = context.Services.GetConfiguration().GetConnectionString(ModuleDbProperties.ConnectionStringName);
        context.Services.AddDbContext<ModuleDbContext>(options => options.UseSqlite(connectionString));
        context.Services.AddTransient<IModulesRepository, EfCoreModulesRepository>();
    }
}
