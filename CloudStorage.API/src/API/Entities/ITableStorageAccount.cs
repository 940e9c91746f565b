/*
 * Creates tables from an entity Type and a name, and lists the table names in the account.
 */
using System;
using System.Collections.Generic;

namespace CloudStorage.API.Entities
{
    public interface ITableStorageAccount : ICloudStorageAccount, ICloudVersionable, IStorageAccountInfo
    {
        void CreateTable(Type type, string tableName);

        IEnumerable<string> QueryTable();
    }
}
