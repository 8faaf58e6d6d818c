// Stand-in for the Cesium plugin's small native-support classes (Helpers, NativeCoroutine, NativeDownloadHandler,
// TestGltfModel, TestReinterop) and for the handle each native-backed object keeps as its NativeImplementation.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;

namespace CesiumForUnity
{
    // A non-zero handle made once per object; it lives as long as the object that holds it.
    internal sealed class NativeImplementationHandle : SafeHandle
    {
        private static long s_last;

        public NativeImplementationHandle()
            : base(IntPtr.Zero, true)
        {
            SetHandle(new IntPtr(Interlocked.Increment(ref s_last)));
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            return true;
        }
    }

    public static class Helpers
    {
        public static string ToString<T>(T value)
        {
            return value.ToString();
        }
    }

    // Each step calls the callback with the coroutine; it returns what to yield next, or the coroutine itself when done.
    public class NativeCoroutine : IEnumerable
    {
        private readonly Func<object, object> _callback;

        public NativeCoroutine(Func<object, object> callback)
        {
            _callback = callback;
        }

        public IEnumerator GetEnumerator()
        {
            while (true)
            {
                object next = _callback(this);
                if (ReferenceEquals(next, this))
                {
                    yield break;
                }
                yield return next;
            }
        }
    }

    public class NativeDownloadHandler : UnityEngine.Networking.DownloadHandler
    {
        public SafeHandle NativeImplementation { get; } = new NativeImplementationHandle();

        public override void Dispose()
        {
            NativeImplementation.Dispose();
        }
    }

    public class TestGltfModel
    {
        public SafeHandle NativeImplementation { get; } = new NativeImplementationHandle();
    }

    public static class TestReinterop
    {
        public static void ThrowAnException()
        {
            throw new InvalidOperationException("Test exception from TestReinterop.ThrowAnException.");
        }
    }
}
