/*
 * Each test instance builds its own ABP application over a new temporary SQLite file, creates the
 * tables, and deletes the file in Dispose. Every helper opens a fresh DI scope, so each call gets
 * its own DbContext and reads come from the database, not from tracked entities. The tests pin
 * down ModulesManager's behaviour: every stored field, the config JSON round trip, trimmed unique
 * codes, invalid input that leaves no row, what an update changes and keeps, and the table name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Module.EntityFrameworkCore;
using QuaviNia.XTime.Module.Enum.Module.Modules;
using QuaviNia.XTime.Module.Module;
using QuaviNia.XTime.Module.Module.Config;
using QuaviNia.XTime.Module.Module.Manager;
using Volo.Abp;
using Xunit;

namespace QuaviNia.XTime.Module.Tests;

/// <summary>
/// Each test loads the module in an ABP application of its own, on a SQLite file of its own, and
/// uses ModulesManager from the container as a host would.
/// </summary>
public class ModulesManagerTests : IDisposable
{
    /// <summary>
    /// A Guid file name keeps tests that run in parallel off each other's database.
    /// </summary>
    private readonly string _dbFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
    private readonly IAbpApplicationWithInternalServiceProvider _application;

    public ModulesManagerTests()
    {
        // The command-line key overrides configuration; its name must match
        // ModuleDbProperties.ConnectionStringName, or the module will not use this file.
        _application = AbpApplicationFactory.Create<ModuleEntityFrameworkCoreModule>(options =>
            options.Configuration.CommandLineArgs = new[] { "--ConnectionStrings:Module=Data Source=" + _dbFile });
        _application.Initialize();
        using var scope = _application.ServiceProvider.CreateScope();
        // Tables are built straight from the model, in a scope because the DbContext is scoped.
        scope.ServiceProvider.GetRequiredService<ModuleDbContext>().Database.EnsureCreated();
    }

    public void Dispose()
    {
        _application.Shutdown();
        _application.Dispose();
        // Pooled SQLite connections keep the file open, and File.Delete can fail while they do.
        SqliteConnection.ClearAllPools();
        File.Delete(_dbFile);
    }

    /// <summary>
    /// Sort is fixed at 3 and config defaults to "{}", so tests vary only what they check.
    /// </summary>
    private async Task<Modules> Create(string code, string name = "Name", ModuleStatus status = ModuleStatus.Enabled,
        ModuleType type = ModuleType.System, string config = "{}")
    {
        using var scope = _application.ServiceProvider.CreateScope();
        return await scope.ServiceProvider.GetRequiredService<ModulesManager>().CreateAsync(
            name, code, "Synopsis", "Description", "a@b.cn", "Author", "138", "https://b.cn", config, "Data", status, type, 3);
    }

    /// <summary>
    /// Every field gets a value that differs from Create's, plus Disabled and sort 5, so the update
    /// test can see each field change.
    /// </summary>
    private async Task<Modules> Update(Guid id, string code, string name)
    {
        using var scope = _application.ServiceProvider.CreateScope();
        return await scope.ServiceProvider.GetRequiredService<ModulesManager>().UpdateAsync(
            id, name, code, "Synopsis2", "Description2", "c@d.cn", "Author2", "139", "https://d.cn", "[]", "Data2", ModuleStatus.Disabled, 5);
    }

    private async Task<List<Modules>> ReadAll()
    {
        using var scope = _application.ServiceProvider.CreateScope();
        return await scope.ServiceProvider.GetRequiredService<IModulesRepository>().GetListAsync(x => true);
    }

    [Fact]
    public async Task CreateAsync_StoresEveryFieldAndTheConfig()
    {
        var parentId = Guid.NewGuid();
        var config = new ModuleConfig();
        config.Navigations.Add(new ModuleConfigNavigationsDto
        {
            Title = "Home",
            TargetType = TargetType.LinkInner,
            ChildNavigations = new() { new() { Title = "List", ParentId = parentId, Layer = 1, TargetType = TargetType.Redirect } }
        });

        var created = await Create("abc", config: JsonSerializer.Serialize(config));

        var row = Assert.Single(await ReadAll());
        Assert.Equal(created.Id, row.Id);
        Assert.Equal(new object[] { "Name", "abc", "Synopsis", "Description", "a@b.cn", "Author", "138", "https://b.cn", "Data", ModuleStatus.Enabled, ModuleType.System, 3 },
            new object[] { row.Name, row.Code, row.Synopsis, row.Description, row.AuthorEmail, row.AuthorName, row.AuthorMobile, row.AuthorUrl, row.InstallData, row.Status, row.Type, row.Sort });
        // The nested Single calls require exactly one navigation holding exactly one child after
        // the JSON round trip.
        var child = Assert.Single(Assert.Single(JsonSerializer.Deserialize<ModuleConfig>(row.Config).Navigations).ChildNavigations);
        Assert.Equal(("List", parentId, 1, TargetType.Redirect), (child.Title, child.ParentId.Value, child.Layer, child.TargetType));
    }

    [Fact]
    public async Task CreateAsync_StoresTheCodeTrimmed_SoItStaysUnique()
    {
        // " abc " must be stored as "abc", so the plain "abc" below collides with it.
        await Create(" abc ");

        await Assert.ThrowsAsync<ArgumentException>(() => Create("abc"));
        Assert.Equal("abc", Assert.Single(await ReadAll()).Code);
    }

    [Fact]
    public async Task CreateAsync_RejectsCodeInUseBlankNameAndUndefinedEnums_AndStoresNothing()
    {
        await Create("abc");

        await Assert.ThrowsAsync<ArgumentException>(() => Create("abc"));
        await Assert.ThrowsAsync<ArgumentException>(() => Create("def", name: " "));
        // 99 is outside the enum's defined values.
        await Assert.ThrowsAsync<ArgumentException>(() => Create("def", status: (ModuleStatus)99));
        await Assert.ThrowsAsync<ArgumentException>(() => Create("def", type: (ModuleType)99));
        // Only the first row remains, so none of the rejected calls stored anything.
        Assert.Equal("abc", Assert.Single(await ReadAll()).Code);
    }

    [Fact]
    public async Task UpdateAsync_ChangesTheFields_KeepsTheTypeAndItsOwnCode()
    {
        var created = await Create("abc");

        // Re-sending the module's own code must not count as a clash.
        await Update(created.Id, "abc", "Name2");

        var row = Assert.Single(await ReadAll());
        // Type stays System because UpdateAsync takes no type.
        Assert.Equal(new object[] { "Name2", "abc", "Synopsis2", "Description2", "c@d.cn", "Author2", "139", "https://d.cn", "[]", "Data2", ModuleStatus.Disabled, ModuleType.System, 5 },
            new object[] { row.Name, row.Code, row.Synopsis, row.Description, row.AuthorEmail, row.AuthorName, row.AuthorMobile, row.AuthorUrl, row.Config, row.InstallData, row.Status, row.Type, row.Sort });
    }

    [Fact]
    public async Task UpdateAsync_RejectsAnotherModulesCodeAndAnUnknownId()
    {
        var first = await Create("abc");
        await Create("def");

        await Assert.ThrowsAsync<ArgumentException>(() => Update(first.Id, "def", "Name2"));
        // The unused code "ghi" means the failure comes from the unknown id, which throws
        // BusinessException rather than ArgumentException.
        await Assert.ThrowsAsync<BusinessException>(() => Update(Guid.NewGuid(), "ghi", "Name2"));
        // Sorting makes the check independent of the order the rows are returned in.
        Assert.Equal(new[] { "abc:Name", "def:Name" }, (await ReadAll()).Select(x => x.Code + ":" + x.Name).OrderBy(x => x));
    }

    [Fact]
    public async Task Rows_LandInTheTableThatModuleDbPropertiesNames()
    {
        await Create("abc");

        // A raw connection bypasses EF, so the check hits the physical table name.
        using var connection = new SqliteConnection("Data Source=" + _dbFile);
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = "SELECT Code FROM " + ModuleDbProperties.DbTablePrefix + "Modules";
        Assert.Equal("abc", command.ExecuteScalar());
    }
}
