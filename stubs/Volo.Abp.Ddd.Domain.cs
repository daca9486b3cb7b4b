// Stand-in for the package Volo.Abp.Ddd.Domain, which is not served here: only the members that src/ uses.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Guids;
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain
{
    /// <summary>
    /// The DDD domain module that domain modules depend on; it holds no services of its own here.
    /// </summary>
    public class AbpDddDomainModule : AbpModule
    {
    }
}

namespace Volo.Abp.Domain.Services
{
    /// <summary>
    /// Base of domain services; a transient dependency, so each one is registered when its module loads.
    /// </summary>
    public abstract class DomainService : ITransientDependency
    {
        /// <summary>
        /// Gives the ids of new entities.
        /// </summary>
        protected IGuidGenerator GuidGenerator { get; set; } = new SimpleGuidGenerator();
    }
}

namespace Volo.Abp.Domain.Entities
{
    /// <summary>
    /// An entity with an id of type TKey.
    /// </summary>
    public abstract class Entity<TKey>
    {
        /// <summary>
        /// The entity's id.
        /// </summary>
        public virtual TKey Id { get; protected set; }

        protected Entity(TKey id)
        {
            Id = id;
        }
    }
}

namespace Volo.Abp.Domain.Entities.Auditing
{
    /// <summary>
    /// Base of aggregate roots; the audit fields are not kept here.
    /// </summary>
    public abstract class FullAuditedAggregateRoot<TKey> : Entity<TKey>
    {
        protected FullAuditedAggregateRoot(TKey id)
            : base(id)
        {
        }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    /// <summary>
    /// Reads and saves entities of type TEntity.
    /// </summary>
    public interface IRepository<TEntity, TKey>
        where TEntity : class
    {
        /// <summary>
        /// The entities that match the predicate.
        /// </summary>
        Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate);

        /// <summary>
        /// Stores a new entity and returns it.
        /// </summary>
        Task<TEntity> InsertAsync(TEntity entity);

        /// <summary>
        /// Stores the changes of an entity and returns it.
        /// </summary>
        Task<TEntity> UpdateAsync(TEntity entity);
    }
}
