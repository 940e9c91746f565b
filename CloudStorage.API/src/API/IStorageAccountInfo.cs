/*
 * Identifies a storage account by its name, its key as Base64 text, and its base address.
 */
using System;

namespace CloudStorage.API
{
    public interface IStorageAccountInfo
    {
        string Name { get; }
        string Base64Key { get; }
        Uri BaseAddress { get; }
    }
}
