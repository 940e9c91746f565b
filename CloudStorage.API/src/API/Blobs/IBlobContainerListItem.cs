/*
 * One entry in a container listing: its address, plus an Etag and modification time.
 */
using System;

namespace CloudStorage.API.Blobs
{
    public interface IBlobContainerListItem : ICloudVersionable
    {
        Uri Address { get; }
    }
}
