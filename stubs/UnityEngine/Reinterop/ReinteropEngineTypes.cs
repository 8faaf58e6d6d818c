// Stand-in for the Unity engine types that only the Reinterop callbacks name: AsyncOperation,
// Networking.DownloadHandler, RuntimePlatform, and the UIElements namespace that a callback file imports.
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

namespace UnityEngine.UIElements
{
    // Only here so that `using UnityEngine.UIElements;` in the callbacks resolves; nothing uses it.
    public class VisualElement
    {
    }
}
