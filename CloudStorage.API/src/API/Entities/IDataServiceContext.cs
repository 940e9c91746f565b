/*
 * Abstracts a data service context. Its members match the public members of DataServiceContext in
 * System.Data.Services.Client, and GetEntitySet adds typed IEntity queries. Entities are queued
 * with AddObject, UpdateObject, DeleteObject or AttachTo, then sent with SaveChanges. Queries run
 * through CreateQuery, Execute or ExecuteBatch. Each Begin method pairs with its End method, which
 * takes the IAsyncResult the Begin call returned.
 */
using System;
using System.Net;
using System.Linq;
using System.Data.Services.Client;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CloudStorage.API.Entities
{
    public interface IDataServiceContext
    {
        /// <summary>
        /// Returns a queryable set of one entity type. Because TEntity must implement IEntity, each
        /// result carries a PartitionKey, RowKey and Timestamp.
        /// </summary>
        IQueryable<TEntity> GetEntitySet<TEntity>() where TEntity : IEntity;

        /// <summary>
        /// Any implementing class satisfies this member through object.GetType.
        /// </summary>
        Type GetType();

        DataServiceQuery<T> CreateQuery<T>(string entitySetName);

        Uri GetMetadataUri();

        IAsyncResult BeginLoadProperty(object entity, string propertyName, AsyncCallback callback, object state);

        QueryOperationResponse EndLoadProperty(IAsyncResult asyncResult);

        QueryOperationResponse LoadProperty(object entity, string propertyName);

        IAsyncResult BeginExecuteBatch(AsyncCallback callback, object state, params DataServiceRequest[] queries);

        DataServiceResponse EndExecuteBatch(IAsyncResult asyncResult);

        DataServiceResponse ExecuteBatch(params DataServiceRequest[] queries);

        IAsyncResult BeginExecute<TElement>(Uri requestUri, AsyncCallback callback, object state);

        IEnumerable<TElement> EndExecute<TElement>(IAsyncResult asyncResult);

        IEnumerable<TElement> Execute<TElement>(Uri requestUri);

        IAsyncResult BeginSaveChanges(AsyncCallback callback, object state);

        IAsyncResult BeginSaveChanges(SaveChangesOptions options, AsyncCallback callback, object state);

        DataServiceResponse EndSaveChanges(IAsyncResult asyncResult);

        /// <summary>
        /// Sends every change the context is tracking; with DataServiceContext,
        /// SaveChangesOptions.Batch sends them in one request.
        /// </summary>
        DataServiceResponse SaveChanges();

        DataServiceResponse SaveChanges(SaveChangesOptions options);

        void AddLink(object source, string sourceProperty, object target);

        void AttachLink(object source, string sourceProperty, object target);

        bool DetachLink(object source, string sourceProperty, object target);

        void DeleteLink(object source, string sourceProperty, object target);

        void SetLink(object source, string sourceProperty, object target);

        void AddObject(string entitySetName, object entity);

        void AttachTo(string entitySetName, object entity);

        /// <summary>
        /// The etag lets later updates or deletes be made conditional on the entity being
        /// unchanged.
        /// </summary>
        void AttachTo(string entitySetName, object entity, string etag);

        void DeleteObject(object entity);

        bool Detach(object entity);

        void UpdateObject(object entity);

        bool TryGetEntity<TEntity>(Uri identity, out TEntity entity) where TEntity : class;

        bool TryGetUri(object entity, out Uri identity);

        Uri BaseUri { get; }

        ICredentials Credentials { get; set; }

        /// <summary>
        /// Controls how entities read from the service merge with ones the context already tracks.
        /// </summary>
        MergeOption MergeOption { get; set; }

        bool IgnoreMissingProperties { get; set; }

        string DataNamespace { get; set; }

        /// <summary>
        /// ResolveName maps a client type to a name, and ResolveType maps a name back to a type.
        /// </summary>
        Func<Type, string> ResolveName { get; set; }

        Func<string, Type> ResolveType { get; set; }

        int Timeout { get; set; }

        Uri TypeScheme { get; set; }

        bool UsePostTunneling { get; set; }

        ReadOnlyCollection<LinkDescriptor> Links { get; }

        ReadOnlyCollection<EntityDescriptor> Entities { get; }

        SaveChangesOptions SaveChangesDefaultOptions { get; set; }

        event EventHandler<SendingRequestEventArgs> SendingRequest;
        event EventHandler<ReadingWritingEntityEventArgs> ReadingEntity;
        event EventHandler<ReadingWritingEntityEventArgs> WritingEntity;
    }
}
