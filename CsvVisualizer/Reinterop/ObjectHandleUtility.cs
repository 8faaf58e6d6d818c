using System;
using System.Runtime.InteropServices;

namespace Reinterop
{
    /// <summary>
    /// Turns managed objects into handles that native code can hold, and back. A handle is a
    /// GCHandle as an IntPtr; handle 0 stands for null. Every handle returned is new and belongs
    /// to the caller, who releases it with FreeHandle.
    /// </summary>
    internal static class ObjectHandleUtility
    {
        public static IntPtr CreateHandle(object o)
        {
            return o == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(o));
        }

        public static object GetObjectFromHandle(IntPtr handle)
        {
            return handle == IntPtr.Zero ? null : GCHandle.FromIntPtr(handle).Target;
        }

        public static IntPtr CopyHandle(IntPtr handle)
        {
            return CreateHandle(GetObjectFromHandle(handle));
        }

        public static void FreeHandle(IntPtr handle)
        {
            if (handle != IntPtr.Zero)
            {
                GCHandle.FromIntPtr(handle).Free();
            }
        }

        public static bool IsAppDomainFinalizingForUnload()
        {
            return AppDomain.CurrentDomain.IsFinalizingForUnload();
        }
    }
}
