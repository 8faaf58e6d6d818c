// Stand-in for the Unity engine types that only the Reinterop callbacks name: AsyncOperation,
// Networking.DownloadHandler, RuntimePlatform, and the UIElements namespace that a callback file imports.
using System;

namespace UnityEngine
{
    public class AsyncOperation
    {
    }

    // A few platforms, with the engine's values.
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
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
