/*
 * Describes a blob: its name and address, content headers that callers may set, a read-only
 * length, and a version stamp.
 */
using System;

namespace CloudStorage.API.Blobs
{
    public interface IBlobInfo : ICloudVersionable
    {
        string Name { get; }
        Uri Address { get; }
        string ContentEncoding { get; set; }
        string ContentType { get; set; }
        string ContentLanguage { get; set; }
        long ContentLength { get; }
    }
}
