// Stand-in for the Unity engine types that only the Reinterop callbacks name: AsyncOperation,
// Networking.DownloadHandler and RuntimePlatform.
using System;

namespace UnityEngine
{
    public class AsyncOperation
    {
    }

    // The one platform named, with the engine's value.
    public enum RuntimePlatform
    {
        LinuxPlayer = 13
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
}
