using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Module.Module;

/// <summary>
/// 模块仓储
/// </summary>
public interface IModulesRepository : IRepository<Modules, Guid>
{
}
