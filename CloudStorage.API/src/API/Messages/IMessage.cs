/*
 * A received message, adding the PopReceipt that DeleteMessage takes and a next-visible time.
 */
using System;

namespace CloudStorage.API.Messages
{
    public interface IMessage : IMessageInfo
    {
        string PopReceipt { get; }
        DateTime TimeNextVisible { get; }
    }
}
