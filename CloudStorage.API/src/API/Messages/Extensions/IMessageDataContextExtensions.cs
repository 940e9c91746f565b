/*
 * Adds single-message reads to any IMessageDataContext. Each asks GetMessages for one message and
 * takes the first. If the sequence comes back empty, FirstOrDefault yields null, so callers must
 * check for null.
 */
using System.Linq;
using CloudStorage.API.Messages;

namespace CloudStorage.API.Messages.Extensions
{
    public static class IMessageDataContextExtensions
    {
        public static IMessage GetMessage(this IMessageDataContext messageDataContext)
        {
            return messageDataContext.GetMessages(1).FirstOrDefault();
        }

        public static IMessage GetMessage(this IMessageDataContext messageDataContext, int visibilityTimeoutInSeconds)
        {
            return messageDataContext.GetMessages(1, visibilityTimeoutInSeconds).FirstOrDefault();
        }
    }
}
