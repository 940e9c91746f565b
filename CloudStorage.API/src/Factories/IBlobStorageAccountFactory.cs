/*
 * Builds a blob storage account from its address, name and Base64 key, or from an
 * IStorageAccountInfo holding those same three values.
 */
using System;
using CloudStorage.API;
using CloudStorage.API.Blobs;
using CloudStorage.API.Entities;
using CloudStorage.API.Messages;

namespace CloudStorage.Factories
{
    public interface IBlobStorageAccountFactory
    {
        IBlobStorageAccount GetBlobStorage(Uri baseUri, string accountName, string base64Key);
        IBlobStorageAccount GetBlobStorage(IStorageAccountInfo storageAccountInfo);
    }
}
