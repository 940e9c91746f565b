/*
 * A blob storage account that creates containers, with or without metadata. It lists them,
 * optionally narrowed by prefix or paged with a marker and a result cap.
 */
using System.Collections.Specialized;

namespace CloudStorage.API.Blobs
{
    public interface IBlobStorageAccount : ICloudStorageAccount, ICloudVersionable, IStorageAccountInfo
    {
        /// <summary>
        /// Returns an Etag and modification time for the container.
        /// </summary>
        ICloudVersionable CreateContainer(string containerName);
        ICloudVersionable CreateContainer(string containerName, NameValueCollection metadata);
        IListResponse<IBlobContainerListItem> ListContainers();
        IListResponse<IBlobContainerListItem> ListContainers(string prefix);
        IListResponse<IBlobContainerListItem> ListContainers(string prefix, string marker, int maxResults);
    }
}
