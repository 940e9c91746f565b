/*
 * Builds a data service context for entities of type TEntity.
 */
using CloudStorage.API.Entities;

namespace CloudStorage.Factories
{
    public interface ITableDataContextFactory
    {
        IDataServiceContext GetDataContext<TEntity>() where TEntity : IEntity;
    }
}
