using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Reinterop
{
    internal partial class ReinteropInitializer
    {
        /// <summary>
        /// One delegate of its own Type per callback, in ordinal order of the callback names. They
        /// live as long as the program, so the function pointers made from them stay valid.
        /// </summary>
        private static readonly Delegate[] callbackDelegates = typeof(ReinteropInitializer)
            .GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
            .Where(method => method.IsDefined(typeof(AOT.MonoPInvokeCallbackAttribute), false))
            .OrderBy(method => method.Name, StringComparer.Ordinal)
            .Select(method => Delegate.CreateDelegate(typeof(ReinteropInitializer).GetNestedType(method.Name + "Type", BindingFlags.NonPublic), method))
            .ToArray();

        [DllImport("CesiumForUnityNative", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe void initializeReinterop(IntPtr* functionPointers, int count);

        /// <summary>
        /// Hands every callback to the native library as a function pointer, in the order above.
        /// The native side keeps its own copy of the table.
        /// </summary>
        [UnityEngine.RuntimeInitializeOnLoadMethod(UnityEngine.RuntimeInitializeLoadType.BeforeSceneLoad)]
        public static unsafe void Initialize()
        {
            IntPtr* functionPointers = stackalloc IntPtr[callbackDelegates.Length];
            for (int i = 0; i < callbackDelegates.Length; i++)
            {
                functionPointers[i] = Marshal.GetFunctionPointerForDelegate(callbackDelegates[i]);
            }
            initializeReinterop(functionPointers, callbackDelegates.Length);
        }
    }
}
