using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Module.Module;

namespace QuaviNia.XTime.Module.EntityFrameworkCore;

/// <summary>
/// The module's database; table names and schema come from ModuleDbProperties when the model is
/// built.
/// </summary>
public class ModuleDbContext : DbContext
{
    /// <summary>
    /// 模块
    /// </summary>
    public DbSet<Modules> Modules { get; set; }

    public ModuleDbContext(DbContextOptions<ModuleDbContext> options)
        : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);
        modelBuilder.Entity<Modules>().ToTable(ModuleDbProperties.DbTablePrefix + "Modules", ModuleDbProperties.DbSchema);
    }
}
