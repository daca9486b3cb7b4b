/*
 * Implements IModulesRepository over ModuleDbContext's Modules set. Inserts and updates each call
 * SaveChangesAsync before returning, so every write is committed to the database by the time the
 * task completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Module.Module;

namespace QuaviNia.XTime.Module.EntityFrameworkCore;

/// <summary>
/// Keeps modules in ModuleDbContext; inserts and updates are saved at once.
/// </summary>
public class EfCoreModulesRepository : IModulesRepository
{
    private readonly ModuleDbContext _dbContext;

    public EfCoreModulesRepository(ModuleDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    public Task<List<Modules>> GetListAsync(Expression<Func<Modules, bool>> predicate)
    {
        // Taking an Expression lets EF Core turn the predicate into SQL instead of filtering in
        // memory.
        return _dbContext.Modules.Where(predicate).ToListAsync();
    }

    public async Task<Modules> InsertAsync(Modules entity)
    {
        _dbContext.Modules.Add(entity);
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return entity;
    }

    public async Task<Modules> UpdateAsync(Modules entity)
    {
        _dbContext.Modules.Update(entity);
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return entity;
    }
}
