/*
 * Declares queue message operations. Messages are enqueued with an optional time-to-live and
 * dequeued with an optional visibility timeout. They can be peeked without receipts, deleted by id
 * and pop receipt, or cleared.
 */
using System.Collections.Generic;

namespace CloudStorage.API.Messages
{
    public interface IMessageDataContext
    {
        void PutMessage(string message);
        void PutMessage(string message, int timeToLiveInSeconds);

        IEnumerable<IMessage> GetMessages(int numberOfMessages);
        IEnumerable<IMessage> GetMessages(int numberOfMessages, int visibilityTimeoutInSeconds);
        IEnumerable<IMessageInfo> PeekMessages(int numberOfMessages);

        void DeleteMessage(string messageId, string popReceipt);

        void Clear();
    }
}
