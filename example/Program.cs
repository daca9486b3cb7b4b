/*
 * Starts an ABP application that hosts the module, wipes and recreates its SQLite database, and
 * then works through ModulesManager inside one DI scope. It creates two modules and updates one.
 * It then tries two creations the tests expect to fail, and prints every stored row. Navigation
 * config is built as a ModuleConfig object and stored as its JSON string. Services are resolved
 * only after InitializeAsync, and the scope is disposed before ShutdownAsync.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Module.EntityFrameworkCore;
using QuaviNia.XTime.Module.Enum.Module.Modules;
using QuaviNia.XTime.Module.Module;
using QuaviNia.XTime.Module.Module.Config;
using QuaviNia.XTime.Module.Module.Manager;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Module.Example;

/// <summary>
/// The host of the example: loads the module with its database.
/// </summary>
[DependsOn(typeof(ModuleEntityFrameworkCoreModule))]
public class ModuleExampleModule : AbpModule
{
}

/// <summary>
/// Makes the database afresh, creates and updates modules through ModulesManager and prints the
/// rows.
/// </summary>
public static class Program
{
    public static async Task Main()
    {
        // BasePath points configuration at the output folder, so the connection string is found
        // however the program is launched.
        using var application = await AbpApplicationFactory.CreateAsync<ModuleExampleModule>(options =>
            options.Configuration.BasePath = AppContext.BaseDirectory);
        await application.InitializeAsync();
        using (var scope = application.ServiceProvider.CreateScope())
        {
            var database = scope.ServiceProvider.GetRequiredService<ModuleDbContext>().Database;
            // Deleting first gives every run an empty database, so the code "home" created below
            // never clashes with a row left by an earlier run.
            database.EnsureDeleted();
            database.EnsureCreated();
            var manager = scope.ServiceProvider.GetRequiredService<ModulesManager>();

            var config = new ModuleConfig();
            config.Navigations.Add(new ModuleConfigNavigationsDto
            {
                Title = "Workbench", Code = "home", Url = "/home", Layer = 0, TargetType = TargetType.LinkInner,
                ChildNavigations = new() { new() { Title = "Schedule", Code = "schedule", ParentId = Guid.NewGuid(), Layer = 1, TargetType = TargetType.Redirect, Redirect = "/home/schedule" } }
            });
            // By the tests' mapping, the arguments are name, code, synopsis, description, author
            // email, author name, mobile, url, config JSON, install data, status, type and sort.
            await manager.CreateAsync("Workbench", "home", "Home page", "The workbench", "dev@example.com", "Dev", "13800000000", "https://example.com",
                JsonSerializer.Serialize(config), null, ModuleStatus.Enabled, ModuleType.System, 1);
            var report = await manager.CreateAsync("Reports", "report", "Reports", "The reports", null, null, null, null, null, null, ModuleStatus.Enabled, ModuleType.Business, 2);
            // UpdateAsync takes no type, so Business is kept. Passing the module's own code
            // "report" is accepted, as the tests show.
            await manager.UpdateAsync(report.Id, "Statistics", "report", "Reports", "The reports", null, null, null, null, null, null, ModuleStatus.Disabled, 2);

            // "home" is already taken at 49, and " " is a blank name; the tests expect
            // ArgumentException for both.
            foreach (var (code, name) in new[] { ("home", "Copy"), ("blank", " ") })
            {
                try
                {
                    await manager.CreateAsync(name, code, null, null, null, null, null, null, null, null, ModuleStatus.Enabled, ModuleType.Business, 3);
                }
                catch (ArgumentException e)
                {
                    // Only ArgumentException is caught; any other exception ends the program.
                    Console.WriteLine($"Rejected {code}: {e.Message}");
                }
            }

            // The repository comes from the same scope as the manager, so it shares its DbContext;
            // x => true reads every row.
            foreach (var module in await scope.ServiceProvider.GetRequiredService<IModulesRepository>().GetListAsync(x => true))
            {
                Console.WriteLine($"{module.Id} {module.Code} {module.Name} {module.Status} {module.Type} {module.Sort} {module.Config}");
            }
        }
        await application.ShutdownAsync();
    }
}
