/*
 * Adds a queryable view of one named table, and table deletion, to the entity writes.
 */
using System.Linq;

namespace CloudStorage.API.Entities
{
    public interface ITableDataContext : IEntityDataContext
    {
        IQueryable<IEntity> Entities { get; }
        string Name { get; }

        void DeleteTable(string tableName);

        void QueryEntities();
    }
}
