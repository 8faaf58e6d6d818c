using System;

namespace Reinterop
{
    /// <summary>
    /// A native function pointer (cdecl) behind a delegate that native code made. Invoke calls it
    /// until Dispose; afterwards Invoke does nothing. Arguments go to it as handles that are freed
    /// when it returns, so the native function must copy any handle it keeps.
    /// </summary>
    internal abstract class NativeFunction
    {
        protected IntPtr callbackFunction;

        protected NativeFunction(IntPtr callbackFunction)
        {
            this.callbackFunction = callbackFunction;
        }

        public void Dispose()
        {
            callbackFunction = IntPtr.Zero;
        }

        protected unsafe void InvokeWithHandle(object argument)
        {
            if (callbackFunction == IntPtr.Zero)
            {
                return;
            }
            IntPtr handle = ObjectHandleUtility.CreateHandle(argument);
            try
            {
                ((delegate* unmanaged[Cdecl]<IntPtr, void>)callbackFunction)(handle);
            }
            finally
            {
                ObjectHandleUtility.FreeHandle(handle);
            }
        }
    }

    /// <summary>
    /// The native function behind a System.Action.
    /// </summary>
    internal class ActionNativeFunction : NativeFunction
    {
        public ActionNativeFunction(IntPtr callbackFunction)
            : base(callbackFunction)
        {
        }

        public unsafe void Invoke()
        {
            if (callbackFunction != IntPtr.Zero)
            {
                ((delegate* unmanaged[Cdecl]<void>)callbackFunction)();
            }
        }
    }

    /// <summary>
    /// The native function behind a System.Action&lt;CesiumForUnity.CesiumGeoJsonDocument&gt;.
    /// </summary>
    internal class ActiontNi2k19__KqyBGbofpB9OHgNativeFunction : NativeFunction
    {
        public ActiontNi2k19__KqyBGbofpB9OHgNativeFunction(IntPtr callbackFunction)
            : base(callbackFunction)
        {
        }

        public void Invoke(CesiumForUnity.CesiumGeoJsonDocument obj)
        {
            InvokeWithHandle(obj);
        }
    }

    /// <summary>
    /// The native function behind a System.Action&lt;UnityEngine.AsyncOperation&gt;.
    /// </summary>
    internal class ActionA2lFbwI_1jdffaYu1u_OZgNativeFunction : NativeFunction
    {
        public ActionA2lFbwI_1jdffaYu1u_OZgNativeFunction(IntPtr callbackFunction)
            : base(callbackFunction)
        {
        }

        public void Invoke(UnityEngine.AsyncOperation obj)
        {
            InvokeWithHandle(obj);
        }
    }
}
