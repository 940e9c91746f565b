/*
 * Looks up account details (name, key and base address) by account name.
 */
using CloudStorage.API;

namespace CloudStorage.Factories
{
    public interface IStorageAccountInfoFactory
    {
        IStorageAccountInfo Get(string storageAccountName);
    }
}
