/*
 * Single entry point for queue, blob container and table contexts. Each comes in two forms: one
 * takes only the resource name, and the other also takes the account details.
 */
using CloudStorage.API;
using CloudStorage.API.Messages;
using CloudStorage.API.Blobs;
using CloudStorage.API.Entities;

namespace CloudStorage.Factories
{
    public interface ICloudStorageDataContextFactory
    {
        IQueueDataContext GetCloudStorageQueue(string queueName);

        IQueueDataContext GetCloudStorageQueue(IStorageAccountInfo storageAccountInfo, string queueName);

        IBlobContainerDataContext GetBlobContainer(string containerName);

        IBlobContainerDataContext GetBlobContainer(IStorageAccountInfo storageAccountInfo, string containerName);

        /// <summary>
        /// TEntity must implement IEntity, and tables are returned as IDataServiceContext.
        /// </summary>
        IDataServiceContext GetTableStorage<TEntity>(string tableName) where TEntity : IEntity;

        IDataServiceContext GetTableStorage<TEntity>(IStorageAccountInfo storageAccountInfo, string tableName) where TEntity : IEntity;
    }
}
