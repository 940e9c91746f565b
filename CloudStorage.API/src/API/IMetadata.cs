/*
 * Exposes name-value metadata; a NameValueCollection can hold several values under one name.
 */
using System.Collections.Specialized;

namespace CloudStorage.API
{
    public interface IMetadata
    {
        NameValueCollection Metadata { get; }
    }
}
