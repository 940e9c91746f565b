/*
 * Builds a table storage account from its address, name and Base64 key, or from an
 * IStorageAccountInfo.
 */
using System;
using CloudStorage.API;
using CloudStorage.API.Entities;

namespace CloudStorage.Factories
{
    public interface ITableStorageFactory
    {
        ITableStorageAccount GetTableStorage(Uri baseUri, string accountName, string base64Key);
        ITableStorageAccount GetTableStorage(IStorageAccountInfo storageAccountInfo);
    }
}
