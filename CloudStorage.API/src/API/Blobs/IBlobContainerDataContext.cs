/*
 * Extends per-blob operations with operations on one named container in a storage account: reading
 * its properties, writing metadata, reading and setting public access, deleting it, and listing
 * its blobs.
 */
using System.Collections.Specialized;

namespace CloudStorage.API.Blobs
{
    public interface IBlobContainerDataContext : IBlobDataContext
    {
        IStorageAccountInfo StorageAccountInfo { get; }
        string Name { get; }
        
        IBlobContainerProperties GetContainerProperties();
        void SetContainerMetadata(NameValueCollection metadata);

        IBlobContainerACL GetContainerACL();
        /// <summary>
        /// Returns an Etag and modification time, whereas SetContainerMetadata returns nothing.
        /// </summary>
        ICloudVersionable SetContainerACL(bool publicAccess);

        void DeleteContainer();

        IListBlobResponse ListBlobs(string prefix, bool combineCommonPrefixes);
    }
}
