/*
 * Version stamp shared by storage items: an Etag plus a last-modified time.
 */
using System;

namespace CloudStorage.API
{
    public interface ICloudVersionable
    {
        string Etag { get; }
        DateTime LastModified { get; }
    }
}
