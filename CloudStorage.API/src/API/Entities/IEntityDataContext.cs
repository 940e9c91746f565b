/*
 * Declares writes against a named entity set: insert, update, merge, and delete by an id string.
 */
using System.Data.Services.Client;

namespace CloudStorage.API.Entities
{
    public interface IEntityDataContext
    {
        void InsertEntity(string entitySetName, object entity);

        void UpdateEntity(string entitySetName, object entity);

        void MergeEntity(string entitySetName, object entity);

        void DeleteEntity(string entitySetName, string entityId);
    }
}
