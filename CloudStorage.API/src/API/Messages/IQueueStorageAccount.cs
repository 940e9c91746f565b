/*
 * Creates queues and lists them, optionally by prefix, within one account.
 */
namespace CloudStorage.API.Messages
{
    public interface IQueueStorageAccount : ICloudStorageAccount, ICloudVersionable, IStorageAccountInfo
    {
        void CreateQueue(string queueName);
        /// <summary>
        /// Reports through queueAlreadyExists whether the name was already taken.
        /// </summary>
        void CreateQueue(string queueName, out bool queueAlreadyExists);
        IListResponse<IQueueListItem> ListQueues();
        IListResponse<IQueueListItem> ListQueues(string prefix);
    }
}
