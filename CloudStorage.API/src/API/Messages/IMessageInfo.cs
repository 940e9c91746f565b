/*
 * Message fields shared by peek and receive: id, insertion and expiration times, and text.
 */
using System;

namespace CloudStorage.API.Messages
{
    public interface IMessageInfo
    {
        string Id { get; }
        DateTime InsertionTime { get; }
        DateTime ExpirationTime { get; }
        string MessageText { get; }
    }
}
