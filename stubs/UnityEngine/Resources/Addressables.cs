// Stand-in for Unity's Addressables (UnityEngine.AddressableAssets, UnityEngine.ResourceManagement), written for this
// project: keys are paths in the root Resources/ folder, and a load completes on the next frame.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.Exceptions;
using UnityEngine.ResourceManagement.ResourceLocations;
using UnityEngine.ResourceManagement.Util;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            var location = new ResourcesFolderLocation(key?.ToString() ?? "", typeof(TObject));
            var operation = new LoadOperation<TObject>(location);
            DelayedActionManager.AddAction(operation.Run);
            return new AsyncOperationHandle<TObject>(operation);
        }
    }

    internal sealed class ResourcesFolderLocation : IResourceLocation
    {
        public ResourcesFolderLocation(string key, Type type)
        {
            PrimaryKey = key;
            ResourceType = type;
        }

        public string PrimaryKey { get; }

        public Type ResourceType { get; }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus
    {
        None = 0,
        Succeeded = 1,
        Failed = 2
    }

    public struct AsyncOperationHandle<TObject>
    {
        readonly LoadOperation<TObject> operation;

        internal AsyncOperationHandle(LoadOperation<TObject> operation) => this.operation = operation;

        /// <summary>
        /// A default handle reads here as an empty result with status None, unlike Addressables,
        /// where using an invalid handle throws.
        /// </summary>
        public TObject Result => operation == null ? default : operation.Result;

        public AsyncOperationStatus Status => operation?.Status ?? AsyncOperationStatus.None;

        public bool IsDone => operation != null && operation.Status != AsyncOperationStatus.None;

        public Exception OperationException => operation?.Exception;

        public Task<TObject> Task => operation?.Completion.Task ?? System.Threading.Tasks.Task.FromResult(default(TObject));

        /// <summary>Raised when the load ends; a handler added after that runs at once.</summary>
        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add => operation?.AddCompleted(value, this);
            remove => operation?.RemoveCompleted(value);
        }
    }

    internal sealed class LoadOperation<TObject>
    {
        readonly IResourceLocation location;
        readonly List<Action<AsyncOperationHandle<TObject>>> completed = new List<Action<AsyncOperationHandle<TObject>>>();

        public LoadOperation(IResourceLocation location) => this.location = location;

        public TObject Result { get; private set; }

        public AsyncOperationStatus Status { get; private set; }

        public Exception Exception { get; private set; }

        public TaskCompletionSource<TObject> Completion { get; } =
            new TaskCompletionSource<TObject>(TaskCreationOptions.RunContinuationsAsynchronously);

        public void Run()
        {
            var loaded = ResourceStore.Load(location.PrimaryKey.Replace('\\', '/'), location.ResourceType);
            if (loaded is TObject result && loaded != null)
            {
                Result = result;
                Status = AsyncOperationStatus.Succeeded;
            }
            else
            {
                Status = AsyncOperationStatus.Failed;
                Exception = new OperationException("InvalidKeyException: No Location found for Key=" + location.PrimaryKey +
                                                   ", Type=" + location.ResourceType.FullName);
                Debug.LogError(Exception.Message);
            }
            var handle = new AsyncOperationHandle<TObject>(this);
            foreach (var handler in completed.ToArray())
            {
                try
                {
                    handler(handle);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            completed.Clear();
            Completion.TrySetResult(Result);
        }

        public void AddCompleted(Action<AsyncOperationHandle<TObject>> handler, AsyncOperationHandle<TObject> handle)
        {
            if (handler == null) return;
            if (Status == AsyncOperationStatus.None) completed.Add(handler);
            else handler(handle);
        }

        public void RemoveCompleted(Action<AsyncOperationHandle<TObject>> handler) => completed.Remove(handler);
    }
}

namespace UnityEngine.ResourceManagement.Exceptions
{
    public class OperationException : Exception
    {
        public OperationException(string message, Exception innerException = null) : base(message, innerException) { }
    }
}

namespace UnityEngine.ResourceManagement.ResourceLocations
{
    /// <summary>Where an asset is: here, its path in the Resources folder and the type asked for.</summary>
    public interface IResourceLocation
    {
        string PrimaryKey { get; }
        Type ResourceType { get; }
    }
}

namespace UnityEngine.ResourceManagement.Util
{
    /// <summary>Runs the queued load completions at the start of the next frame's update.</summary>
    public static class DelayedActionManager
    {
        static readonly List<Action> queued = new List<Action>();

        static DelayedActionManager()
        {
            EngineLoop.BeforeUpdate += RunQueued;
            EngineLoop.Resetting += queued.Clear;
        }

        internal static void AddAction(Action action) => queued.Add(action);

        static void RunQueued()
        {
            if (queued.Count == 0) return;
            var batch = queued.ToArray();
            queued.Clear();
            foreach (var action in batch) action();
        }
    }
}
