/*
 * Tests two parts of the cloud storage library. The first is the MEF-based account info factory,
 * composed from test exports plus the factory's own assembly. It must return the single export
 * whose metadata name matches. It must turn a missing or duplicated name into a
 * CloudStorageException with a fixed message and an InvalidOperationException cause. The second is
 * the GetMessage extension on IMessageDataContext, driven through an in-memory queue that records
 * the visibility timeout it receives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using CloudStorage.API;
using CloudStorage.API.Exceptions;
using CloudStorage.API.Messages;
using CloudStorage.API.Messages.Extensions;
using CloudStorage.Factories;
using Xunit;

namespace DS.Tests
{
    public class CloudStorageTests
    {
        /// <summary>
        /// Shared base for the exported account infos; key and address are null because the tests
        /// compare only Name.
        /// </summary>
        public class Account : IStorageAccountInfo
        {
            public string Name { get; set; }
            public string Base64Key { get { return null; } }
            public Uri BaseAddress { get { return null; } }
        }

        [Export(typeof(IStorageAccountInfo)), StorageAccountInfoMetadata(Name = StorageAccountInfoNames.DefaultQueueStorageAccountInfo)]
        public class QueueAccount : Account { public QueueAccount() { Name = "queue"; } }

        [Export(typeof(IStorageAccountInfo)), StorageAccountInfoMetadata(Name = StorageAccountInfoNames.DefaultBlobStorageAccountInfo)]
        public class BlobAccount : Account { public BlobAccount() { Name = "blob"; } }

        /// <summary>
        /// Exported under the same name as BlobAccount to create a duplicate; its Name stays null.
        /// </summary>
        [Export(typeof(IStorageAccountInfo)), StorageAccountInfoMetadata(Name = StorageAccountInfoNames.DefaultBlobStorageAccountInfo)]
        public class SecondBlobAccount : Account { }

        static IStorageAccountInfoFactory Compose(params Type[] parts)
        {
            // The TypeCatalog holds only the types passed in, so each test chooses which exports
            // exist; the AssemblyCatalog supplies the factory itself.
            var catalog = new AggregateCatalog(new TypeCatalog(parts), new AssemblyCatalog(typeof(StorageAccountInfoFactory).Assembly));
            return new CompositionContainer(catalog).GetExportedValue<IStorageAccountInfoFactory>();
        }

        [Fact]
        public void FactoryFindsTheExportWithTheName()
        {
            var factory = Compose(typeof(QueueAccount), typeof(BlobAccount));
            Assert.Equal("blob", factory.Get(StorageAccountInfoNames.DefaultBlobStorageAccountInfo).Name);
        }

        [Fact]
        public void FactoryRefusesAnUnknownOrDuplicatedName()
        {
            // The blob name now has two exports and "missing" has none. Both cases must give the
            // same formatted message and an InvalidOperationException as the inner exception.
            var factory = Compose(typeof(QueueAccount), typeof(BlobAccount), typeof(SecondBlobAccount));
            foreach (var name in new[] { "missing", StorageAccountInfoNames.DefaultBlobStorageAccountInfo })
            {
                var ex = Assert.Throws<CloudStorageException>(() => factory.Get(name));
                Assert.Equal(string.Format("No single storage account info is exported under the name '{0}'.", name), ex.Message);
                Assert.IsType<InvalidOperationException>(ex.InnerException);
            }
        }

        /// <summary>
        /// In-memory message context: puts enqueue text, gets dequeue up to the requested count.
        /// Time-to-live is ignored, DeleteMessage does nothing, and PeekMessages throws.
        /// </summary>
        class Queue : IMessageDataContext
        {
            public Queue<string> Texts = new Queue<string>();
            public int LastTimeout;

            public IEnumerable<IMessage> GetMessages(int numberOfMessages)
            {
                // The one-argument overload passes 30 seconds into the other overload, so
                // LastTimeout always shows the timeout that was used.
                return GetMessages(numberOfMessages, 30);
            }

            public IEnumerable<IMessage> GetMessages(int numberOfMessages, int visibilityTimeoutInSeconds)
            {
                LastTimeout = visibilityTimeoutInSeconds;
                var taken = new List<IMessage>();
                // Stops at the requested count or when the queue runs dry, so an empty queue gives
                // an empty list.
                while (taken.Count < numberOfMessages && Texts.Count > 0)
                    taken.Add(new Message { MessageText = Texts.Dequeue() });
                return taken;
            }

            public void PutMessage(string message) { Texts.Enqueue(message); }
            public void PutMessage(string message, int timeToLiveInSeconds) { Texts.Enqueue(message); }
            public IEnumerable<IMessageInfo> PeekMessages(int numberOfMessages) { throw new NotSupportedException(); }
            public void DeleteMessage(string messageId, string popReceipt) { }
            public void Clear() { Texts.Clear(); }
        }

        class Message : IMessage
        {
            public string PopReceipt { get; set; }
            public DateTime TimeNextVisible { get; set; }
            public string Id { get; set; }
            public DateTime InsertionTime { get; set; }
            public DateTime ExpirationTime { get; set; }
            public string MessageText { get; set; }
        }

        [Fact]
        public void GetMessageTakesOneMessageOrNull()
        {
            var queue = new Queue();
            queue.PutMessage("first");
            queue.PutMessage("second");

            // The first call takes "first". The second passes 120, takes "second" and records 120.
            // The third finds the queue empty, and GetMessage must then return null rather than
            // throw.
            Assert.Equal("first", queue.GetMessage().MessageText);
            Assert.Equal("second", queue.GetMessage(120).MessageText);
            Assert.Equal(120, queue.LastTimeout);
            Assert.Null(queue.GetMessage());
        }
    }
}
