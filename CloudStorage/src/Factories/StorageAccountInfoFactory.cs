using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using CloudStorage.API;
using CloudStorage.API.Exceptions;

namespace CloudStorage.Factories
{
    /// <summary>
    ///  Creates specific instance of <see cref="IStorageAccountInfo"/> based on it's name <see cref="StorageAccountInfoMetadataAttribute"/>.
    ///  If you need to create custom instance of StorageAccountInfo see <see cref="IStorageAccountInfoFactory"/>.
    /// </summary>
    [Export(typeof(IStorageAccountInfoFactory))]
    public class StorageAccountInfoFactory : IStorageAccountInfoFactory
    {
        /// <summary>
        /// <see cref="StorageAccountInfoMetadataAttribute"/>
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IStorageAccountInfo, IStorageAccountInfoMetadata>> StorageAccountInfos { get; set; }

        /// <summary>
        /// Exactly one export must carry the given name; zero or several both fail.
        /// </summary>
        public IStorageAccountInfo Get(string storageAccountName)
        {
            Lazy<IStorageAccountInfo, IStorageAccountInfoMetadata> storageInfo;
            // Single throws InvalidOperationException for no match and for duplicate names alike,
            // so one message covers both.
            try
            {
                storageInfo = StorageAccountInfos.Where(sai => sai.Metadata.Name == storageAccountName).Single();
            }
            catch (InvalidOperationException e)
            {
                string message = string.Format(Properties.Strings.StorageAccountInfoNotFound, storageAccountName);
                throw new CloudStorageException(message, e);
            }
            // The part is only created here, on first Value access, after the name check succeeds.
            return storageInfo.Value;
        }
    }
}
