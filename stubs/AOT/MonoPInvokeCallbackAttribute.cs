// Stands in for AOT.MonoPInvokeCallbackAttribute of Unity's scripting runtime, which marks the
// static methods that native code calls through function pointers, naming their delegate type.
using System;

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
