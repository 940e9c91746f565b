/*
 * Builds a queue storage account from its address, name and Base64 key, or from an
 * IStorageAccountInfo.
 */
using System;
using CloudStorage.API.Messages;
using CloudStorage.API;

namespace CloudStorage.Factories
{
    public interface IQueueStorageFactory
    {
        IQueueStorageAccount GetQueueStorage(Uri baseUri, string accountName, string base64Key);
        IQueueStorageAccount GetQueueStorage(IStorageAccountInfo storageAccountInfo);
    }
}
