/*
 * Extends message operations with operations on one named queue in an account: deleting it and
 * reading or writing its metadata.
 */
using System.Collections.Specialized;

namespace CloudStorage.API.Messages
{
    public interface IQueueDataContext : IMessageDataContext
    {
        IStorageAccountInfo StorageAccountInfo { get; }
        string Name { get; }

        void DeleteQueue();

        IQueueMetadata GetQueueMetadata();

        void SetQueueMetadata(NameValueCollection metadata);
    }
}
