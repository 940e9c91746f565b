/*
 * Builds a data context for one named queue in the given account.
 */
using CloudStorage.API;
using CloudStorage.API.Messages;

namespace CloudStorage.Factories
{
    public interface IQueueDataContextFactory
    {
        IQueueDataContext GetDataContext(IStorageAccountInfo storageAccountInfo, string queueName);
    }
}
