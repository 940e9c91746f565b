/*
 * One queue in a listing, given by name and address.
 */
using System;

namespace CloudStorage.API.Messages
{
    public interface IQueueListItem
    {
        string Name { get; }
        Uri Address { get; }
    }
}
