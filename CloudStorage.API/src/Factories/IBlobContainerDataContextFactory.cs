/*
 * Builds a data context for one container from account details and the container name.
 */
using CloudStorage.API;
using CloudStorage.API.Messages;
using CloudStorage.API.Blobs;

namespace CloudStorage.Factories
{
    public interface IBlobContainerDataContextFactory
    {
        IBlobContainerDataContext GetDataContext(IStorageAccountInfo storageAccountInfo, string containerName);
    }
}
