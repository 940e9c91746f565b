/*
 * Queue metadata plus an approximate count of messages in the queue.
 */
namespace CloudStorage.API.Messages
{
    public interface IQueueMetadata : IMetadata
    {
        int ApproximateMessageCount { get; }
    }
}
