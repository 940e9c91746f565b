/*
 * A listing page that carries Prefix, Marker, MaxResults and NextMarker strings alongside its
 * items.
 */
using System.Collections.Generic;

namespace CloudStorage.API
{
    public interface IListResponse<T>
    {
        string Prefix { get; }
        string Marker { get; }
        int MaxResults { get; }
        string NextMarker { get; }
        IEnumerable<T> Items { get; }
    }
}
