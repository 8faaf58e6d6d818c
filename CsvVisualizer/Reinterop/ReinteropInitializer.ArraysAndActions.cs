namespace Reinterop
{
    using System;

    internal partial class ReinteropInitializer
    {
        /// <summary>
        /// Releases the native callback behind an Action&lt;CesiumGeoJsonDocument&gt; handle. There
        /// is no exception slot, so a handle that resolves to null or to another type throws out of
        /// the callback instead of being reported.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(System_ActiontNi2k19__KqyBGbofpB9OHg_DisposeDelegateType))]
        static void System_ActiontNi2k19__KqyBGbofpB9OHg_DisposeDelegate(IntPtr thiz)
        {
            // Target is the object the delegate's method is bound to, which for a delegate built
            // over a NativeFunction's Invoke is that NativeFunction. For a combined delegate,
            // Target is that of the last entry in its invocation list, so only that entry's
            // function is reached here.
            var nativeFunction = ((System.Action<CesiumForUnity.CesiumGeoJsonDocument>)ObjectHandleUtility.GetObjectFromHandle(thiz)).Target as ActiontNi2k19__KqyBGbofpB9OHgNativeFunction;
            // The as cast yields null when the delegate wraps an ordinary managed method or
            // lambda, and then nothing is disposed.
            if (nativeFunction != null)
            {
                // Only the wrapper is disposed; the delegate handle is not released here, and a
                // later Invoke on the same delegate still calls into the disposed object.
                nativeFunction.Dispose();
            }
        }

        /// <summary>
        /// Native form of delegate subtraction for Action&lt;CesiumGeoJsonDocument&gt;. Neither
        /// input handle changes, because delegates are immutable and Remove builds a new one.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(System_ActiontNi2k19__KqyBGbofpB9OHg_RemoveDelegateType))]
        static IntPtr System_ActiontNi2k19__KqyBGbofpB9OHg_RemoveDelegate(IntPtr thiz, IntPtr rhs)
        {
            System.Action<CesiumForUnity.CesiumGeoJsonDocument> thisDelegate = (System.Action<CesiumForUnity.CesiumGeoJsonDocument>)ObjectHandleUtility.GetObjectFromHandle(thiz);
            System.Action<CesiumForUnity.CesiumGeoJsonDocument> rhsDelegate = (System.Action<CesiumForUnity.CesiumGeoJsonDocument>)ObjectHandleUtility.GetObjectFromHandle(rhs);
            // Delegate.Remove drops the last occurrence of rhs's invocation list from thiz's: with
            // thiz = a+b+a and rhs = a the result is a+b, with rhs = c it is thiz unchanged, and
            // removing a from a alone gives null, which is then passed to CreateHandle.
            return ObjectHandleUtility.CreateHandle((System.Action<CesiumForUnity.CesiumGeoJsonDocument>)System.Delegate.Remove(thisDelegate, rhsDelegate));
        }

        /// <summary>
        /// Lets native code call an Action&lt;UnityEngine.AsyncOperation&gt; with one argument;
        /// thiz is the delegate handle and obj the argument handle.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(System_ActionA2lFbwI_1jdffaYu1u_OZg_CallInvoke_GZtSECpzDV__dvLP8ujKEdAType))]
        unsafe static void System_ActionA2lFbwI_1jdffaYu1u_OZg_CallInvoke_GZtSECpzDV__dvLP8ujKEdA(IntPtr thiz, IntPtr obj, IntPtr* reinteropException)
        {
            // The try covers the casts, the delegate body and every handler in a combined
            // delegate. If the second of three handlers throws, the third does not run. The slot
            // is written only in the catch, so on success it keeps whatever the caller stored
            // there before the call.
            try
            {
                ((System.Action<UnityEngine.AsyncOperation>)ObjectHandleUtility.GetObjectFromHandle(thiz)).Invoke((UnityEngine.AsyncOperation)ObjectHandleUtility.GetObjectFromHandle(obj));
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Casting both sides to object makes this a reference comparison. Two separately built
        /// delegates with the same target and method therefore compare unequal. Two null handles
        /// give 1.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(System_ActionA2lFbwI_1jdffaYu1u_OZg_Callop_Equality__iYzpyUo7S__gDd8L5jFzrgType))]
        unsafe static byte System_ActionA2lFbwI_1jdffaYu1u_OZg_Callop_Equality__iYzpyUo7S__gDd8L5jFzrg(IntPtr d1, IntPtr d2, IntPtr* reinteropException)
        {
            try
            {
                // The MulticastDelegate cast runs before the object cast, so a handle to a
                // non-delegate object throws InvalidCastException and is reported through the slot
                // instead of being compared.
                var toReturn = (object)(System.MulticastDelegate)ObjectHandleUtility.GetObjectFromHandle(d1) == (object)(System.MulticastDelegate)ObjectHandleUtility.GetObjectFromHandle(d2);
                // The bool is returned as a one-byte 1 or 0.
                return toReturn ? (byte)1 : (byte)0;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // On failure the result is 0, the same value as "not equal", so only the exception
                // slot tells the two apart.
                return default;
            }
        }

        /// <summary>
        /// This overload casts to System.Delegate, so the Delegate equality operator compares by
        /// value in place of the reference comparison above. Both are kept so that each native
        /// overload has its own entry point.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(System_ActionA2lFbwI_1jdffaYu1u_OZg_Callop_Equality_a0RmOPC1vpOfulhhfnafBAType))]
        unsafe static byte System_ActionA2lFbwI_1jdffaYu1u_OZg_Callop_Equality_a0RmOPC1vpOfulhhfnafBA(IntPtr d1, IntPtr d2, IntPtr* reinteropException)
        {
            try
            {
                // Delegate == returns true when both sides are null and otherwise uses Equals,
                // which compares targets, methods and, for combined delegates, the invocation
                // lists in order. Two Actions made separately from the same instance method give
                // 1, while a+b against b+a gives 0.
                var toReturn = (System.Delegate)ObjectHandleUtility.GetObjectFromHandle(d1) == (System.Delegate)ObjectHandleUtility.GetObjectFromHandle(d2);
                return toReturn ? (byte)1 : (byte)0;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // As in the reference overload, a failure returns 0, which reads like "not equal"
                // unless the slot is checked.
                return default;
            }
        }

        /// <summary>
        /// Inequality is the exact negation of the reference equality above: it is 1 whenever
        /// the two handles hold different delegate objects.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(System_ActionA2lFbwI_1jdffaYu1u_OZg_Callop_Inequality__iYzpyUo7S__gDd8L5jFzrgType))]
        unsafe static byte System_ActionA2lFbwI_1jdffaYu1u_OZg_Callop_Inequality__iYzpyUo7S__gDd8L5jFzrg(IntPtr d1, IntPtr d2, IntPtr* reinteropException)
        {
            try
            {
                // A handle that resolves to null on one side and a delegate on the other gives 1,
                // and two handles that resolve to null give 0.
                var toReturn = (object)(System.MulticastDelegate)ObjectHandleUtility.GetObjectFromHandle(d1) != (object)(System.MulticastDelegate)ObjectHandleUtility.GetObjectFromHandle(d2);
                return toReturn ? (byte)1 : (byte)0;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // Failure also returns 0, which reads like "equal", so the slot must be checked
                // before using the result.
                return default;
            }
        }

        /// <summary>
        /// Value-based inequality that returns 1 exactly when the Delegate equality overload
        /// returns 0, apart from failures, where both return 0.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(System_ActionA2lFbwI_1jdffaYu1u_OZg_Callop_Inequality_a0RmOPC1vpOfulhhfnafBAType))]
        unsafe static byte System_ActionA2lFbwI_1jdffaYu1u_OZg_Callop_Inequality_a0RmOPC1vpOfulhhfnafBA(IntPtr d1, IntPtr d2, IntPtr* reinteropException)
        {
            try
            {
                // For a = new Action(x.M) and b built the same way separately, this gives 0, while
                // the reference inequality overload gives 1.
                var toReturn = (System.Delegate)ObjectHandleUtility.GetObjectFromHandle(d1) != (System.Delegate)ObjectHandleUtility.GetObjectFromHandle(d2);
                return toReturn ? (byte)1 : (byte)0;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Native form of delegate addition for Action&lt;AsyncOperation&gt;. The result is a new
        /// delegate, and both input handles keep their original delegates.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(System_ActionA2lFbwI_1jdffaYu1u_OZg_CombineDelegatesType))]
        static IntPtr System_ActionA2lFbwI_1jdffaYu1u_OZg_CombineDelegates(IntPtr thiz, IntPtr rhs)
        {
            System.Action<UnityEngine.AsyncOperation> thisDelegate = (System.Action<UnityEngine.AsyncOperation>)ObjectHandleUtility.GetObjectFromHandle(thiz);
            System.Action<UnityEngine.AsyncOperation> rhsDelegate = (System.Action<UnityEngine.AsyncOperation>)ObjectHandleUtility.GetObjectFromHandle(rhs);
            // Combine appends rhs's invocation list after thiz's: thiz = a and rhs = b+c give
            // a+b+c, run in that order. If either side is null the other is returned as is, and
            // two nulls give null.
            return ObjectHandleUtility.CreateHandle((System.Action<UnityEngine.AsyncOperation>)System.Delegate.Combine(thisDelegate, rhsDelegate));
        }

        /// <summary>
        /// Turns a native function pointer into a managed Action&lt;AsyncOperation&gt; that native
        /// code can then hold, combine and invoke by handle.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(System_ActionA2lFbwI_1jdffaYu1u_OZg_CreateDelegateType))]
        static IntPtr System_ActionA2lFbwI_1jdffaYu1u_OZg_CreateDelegate(IntPtr callbackFunction)
        {
            // The delegate is bound to the NativeFunction's Invoke, so its Target is that wrapper
            // and keeps it reachable as long as the delegate is. DisposeDelegate depends on this
            // to find the wrapper again.
            return ObjectHandleUtility.CreateHandle(new System.Action<UnityEngine.AsyncOperation>(new ActionA2lFbwI_1jdffaYu1u_OZgNativeFunction(callbackFunction).Invoke));
        }

        /// <summary>
        /// Same steps as the CesiumGeoJsonDocument dispose entry point, applied to delegates made
        /// by the CreateDelegate entry point above, whose wrapper it finds.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(System_ActionA2lFbwI_1jdffaYu1u_OZg_DisposeDelegateType))]
        static void System_ActionA2lFbwI_1jdffaYu1u_OZg_DisposeDelegate(IntPtr thiz)
        {
            // A handle to the Combine result of two CreateDelegate delegates reaches only the
            // second one's wrapper here, since Target comes from the last invocation entry.
            var nativeFunction = ((System.Action<UnityEngine.AsyncOperation>)ObjectHandleUtility.GetObjectFromHandle(thiz)).Target as ActionA2lFbwI_1jdffaYu1u_OZgNativeFunction;
            if (nativeFunction != null)
            {
                nativeFunction.Dispose();
            }
        }

        /// <summary>
        /// Removal works only on the invocation list; a delegate removed here keeps its
        /// NativeFunction wrapper undisposed, because disposal happens only through
        /// DisposeDelegate.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(System_ActionA2lFbwI_1jdffaYu1u_OZg_RemoveDelegateType))]
        static IntPtr System_ActionA2lFbwI_1jdffaYu1u_OZg_RemoveDelegate(IntPtr thiz, IntPtr rhs)
        {
            System.Action<UnityEngine.AsyncOperation> thisDelegate = (System.Action<UnityEngine.AsyncOperation>)ObjectHandleUtility.GetObjectFromHandle(thiz);
            System.Action<UnityEngine.AsyncOperation> rhsDelegate = (System.Action<UnityEngine.AsyncOperation>)ObjectHandleUtility.GetObjectFromHandle(rhs);
            // The removed list must appear as a contiguous run: thiz = a+b+c with rhs = b+c gives
            // a, while rhs = a+c leaves thiz unchanged.
            return ObjectHandleUtility.CreateHandle((System.Action<UnityEngine.AsyncOperation>)System.Delegate.Remove(thisDelegate, rhsDelegate));
        }

        /// <summary>
        /// Reads Length through System.Array, so this one entry point serves arrays of any element
        /// type, including the typed arrays allocated below.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(System_Array_Property_get_LengthType))]
        unsafe static int System_Array_Property_get_Length(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // Length counts the elements of all dimensions together, so a 2 by 3 array gives
                // 6. A handle to a non-array object fails the cast and is reported through the
                // slot.
                return ((System.Array)ObjectHandleUtility.GetObjectFromHandle(thiz)).Length;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // The failure value 0 is also the length of an empty array, so only the slot tells
                // the two apart.
                return default;
            }
        }

        /// <summary>
        /// Allocates a Cesium3DTileset array of the given length for native code to fill with
        /// SetItem.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array10EgxpGTzCG1YTfWqwgLniw_Constructor_SizeType))]
        static IntPtr CesiumForUnity_Array10EgxpGTzCG1YTfWqwgLniw_Constructor_Size(int size)
        {
            // Size 0 gives an empty array. A negative size makes the allocation throw
            // OverflowException, which leaves this method because it has no exception slot. New
            // elements hold the element type's default value until they are set.
            return ObjectHandleUtility.CreateHandle(new CesiumForUnity.Cesium3DTileset[size]);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array10EgxpGTzCG1YTfWqwgLniw_Property_get_ItemType))]
        unsafe static IntPtr CesiumForUnity_Array10EgxpGTzCG1YTfWqwgLniw_Property_get_Item(IntPtr thiz, int index, IntPtr* reinteropException)
        {
            try
            {
                // Indexing is bounds-checked: in a 3-element array, index 3 or -1 throws
                // IndexOutOfRangeException, which the catch turns into an exception handle. The
                // element is returned as its own handle, so a later SetItem at the same index does
                // not change what this handle refers to.
                return ObjectHandleUtility.CreateHandle(((CesiumForUnity.Cesium3DTileset[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index]);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // IntPtr's default is IntPtr.Zero, which the caller gets alongside the exception
                // handle.
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array10EgxpGTzCG1YTfWqwgLniw_Property_get_LengthType))]
        unsafe static int CesiumForUnity_Array10EgxpGTzCG1YTfWqwgLniw_Property_get_Length(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // Gives the same number as the System.Array length entry point, but the cast also
                // rejects arrays whose element type is neither Cesium3DTileset nor derived from
                // it.
                return ((CesiumForUnity.Cesium3DTileset[])ObjectHandleUtility.GetObjectFromHandle(thiz)).Length;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Writes one element. Without an exception slot, an out-of-range index, a wrong array type
        /// or a value of another type throws out of the callback.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array10EgxpGTzCG1YTfWqwgLniw_SetItemType))]
        static void CesiumForUnity_Array10EgxpGTzCG1YTfWqwgLniw_SetItem(IntPtr thiz, int index, IntPtr value)
        {
            ((CesiumForUnity.Cesium3DTileset[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index] = (CesiumForUnity.Cesium3DTileset)ObjectHandleUtility.GetObjectFromHandle(value);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array18__EDS9mWrTPUCwv1MlTGhg_Constructor_SizeType))]
        static IntPtr CesiumForUnity_Array18__EDS9mWrTPUCwv1MlTGhg_Constructor_Size(int size)
        {
            // Same allocation as the Cesium3DTileset constructor: size 4 gives valid indexes 0 to
            // 3 for the item getter and SetItem.
            return ObjectHandleUtility.CreateHandle(new CesiumForUnity.CesiumFeature[size]);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array18__EDS9mWrTPUCwv1MlTGhg_Property_get_ItemType))]
        unsafe static IntPtr CesiumForUnity_Array18__EDS9mWrTPUCwv1MlTGhg_Property_get_Item(IntPtr thiz, int index, IntPtr* reinteropException)
        {
            try
            {
                // A slot that was never written still reads successfully and returns a handle to
                // the element type's default value instead of an error.
                return ObjectHandleUtility.CreateHandle(((CesiumForUnity.CesiumFeature[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index]);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array18__EDS9mWrTPUCwv1MlTGhg_Property_get_LengthType))]
        unsafe static int CesiumForUnity_Array18__EDS9mWrTPUCwv1MlTGhg_Property_get_Length(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // A handle that resolves to null throws NullReferenceException on Length; the
                // catch reports it and the result is 0.
                return ((CesiumForUnity.CesiumFeature[])ObjectHandleUtility.GetObjectFromHandle(thiz)).Length;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Arrays are covariant, so if the array's runtime element type is derived from
        /// CesiumFeature, storing an instance that is not of that derived type throws
        /// ArrayTypeMismatchException out of this callback.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array18__EDS9mWrTPUCwv1MlTGhg_SetItemType))]
        static void CesiumForUnity_Array18__EDS9mWrTPUCwv1MlTGhg_SetItem(IntPtr thiz, int index, IntPtr value)
        {
            ((CesiumForUnity.CesiumFeature[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index] = (CesiumForUnity.CesiumFeature)ObjectHandleUtility.GetObjectFromHandle(value);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array11g__zxvFq4T2Le_MrgpawSg_Constructor_SizeType))]
        static IntPtr CesiumForUnity_Array11g__zxvFq4T2Le_MrgpawSg_Constructor_Size(int size)
        {
            // Each call allocates a new array, so two calls with the same size give two
            // independent arrays with separate handles.
            return ObjectHandleUtility.CreateHandle(new CesiumForUnity.CesiumFeatureIdSet[size]);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array11g__zxvFq4T2Le_MrgpawSg_Property_get_ItemType))]
        unsafe static IntPtr CesiumForUnity_Array11g__zxvFq4T2Le_MrgpawSg_Property_get_Item(IntPtr thiz, int index, IntPtr* reinteropException)
        {
            try
            {
                // Reading with a handle that resolves to null throws NullReferenceException inside
                // the try and comes back through the slot, with IntPtr.Zero as the result.
                return ObjectHandleUtility.CreateHandle(((CesiumForUnity.CesiumFeatureIdSet[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index]);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array11g__zxvFq4T2Le_MrgpawSg_Property_get_LengthType))]
        unsafe static int CesiumForUnity_Array11g__zxvFq4T2Le_MrgpawSg_Property_get_Length(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // The length is fixed at allocation and SetItem never grows the array, so valid
                // indexes stay 0 to Length - 1.
                return ((CesiumForUnity.CesiumFeatureIdSet[])ObjectHandleUtility.GetObjectFromHandle(thiz)).Length;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// The array and index are evaluated, then the value is resolved and cast, and only then is
        /// the element stored; a failed cast of the value leaves the array unchanged.
        /// </summary>
        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array11g__zxvFq4T2Le_MrgpawSg_SetItemType))]
        static void CesiumForUnity_Array11g__zxvFq4T2Le_MrgpawSg_SetItem(IntPtr thiz, int index, IntPtr value)
        {
            ((CesiumForUnity.CesiumFeatureIdSet[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index] = (CesiumForUnity.CesiumFeatureIdSet)ObjectHandleUtility.GetObjectFromHandle(value);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_Constructor_SizeType))]
        static IntPtr CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_Constructor_Size(int size)
        {
            // The size is a 32-bit int, so this entry point cannot allocate more than int.MaxValue
            // elements.
            return ObjectHandleUtility.CreateHandle(new CesiumForUnity.CesiumGeoJsonFeature[size]);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_Property_get_ItemType))]
        unsafe static IntPtr CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_Property_get_Item(IntPtr thiz, int index, IntPtr* reinteropException)
        {
            try
            {
                // CreateHandle runs on every read, so reading the same index twice makes two
                // CreateHandle calls for one element.
                return ObjectHandleUtility.CreateHandle(((CesiumForUnity.CesiumGeoJsonFeature[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index]);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_Property_get_LengthType))]
        unsafe static int CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_Property_get_Length(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // Any exception while reading the length, such as a failed cast, leaves 0 as the
                // return value with the exception handle in the slot.
                return ((CesiumForUnity.CesiumGeoJsonFeature[])ObjectHandleUtility.GetObjectFromHandle(thiz)).Length;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_SetItemType))]
        static void CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_SetItem(IntPtr thiz, int index, IntPtr value)
        {
            ((CesiumForUnity.CesiumGeoJsonFeature[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index] = (CesiumForUnity.CesiumGeoJsonFeature)ObjectHandleUtility.GetObjectFromHandle(value);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_Constructor_SizeType))]
        static IntPtr CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_Constructor_Size(int size)
        {
            // Allocation follows the same rules as the other typed constructors: zero gives an
            // empty array and a negative size throws OverflowException.
            return ObjectHandleUtility.CreateHandle(new CesiumForUnity.CesiumGeoJsonLineString[size]);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_Property_get_ItemType))]
        unsafe static IntPtr CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_Property_get_Item(IntPtr thiz, int index, IntPtr* reinteropException)
        {
            try
            {
                // The cast to CesiumGeoJsonLineString[] runs before indexing, so a handle to an
                // array of an unrelated type fails with InvalidCastException before any bounds
                // check.
                return ObjectHandleUtility.CreateHandle(((CesiumForUnity.CesiumGeoJsonLineString[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index]);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_Property_get_LengthType))]
        unsafe static int CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_Property_get_Length(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // An empty array gives 0 here without an exception, unlike a failure, which also
                // gives 0 but fills the slot.
                return ((CesiumForUnity.CesiumGeoJsonLineString[])ObjectHandleUtility.GetObjectFromHandle(thiz)).Length;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_SetItemType))]
        static void CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_SetItem(IntPtr thiz, int index, IntPtr value)
        {
            ((CesiumForUnity.CesiumGeoJsonLineString[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index] = (CesiumForUnity.CesiumGeoJsonLineString)ObjectHandleUtility.GetObjectFromHandle(value);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1jzgre4y____z2XRrpcqkdPCQ_Constructor_SizeType))]
        static IntPtr CesiumForUnity_Array1jzgre4y____z2XRrpcqkdPCQ_Constructor_Size(int size)
        {
            // New elements start at the element type's default value, so native code must write
            // each index it intends to read as an object.
            return ObjectHandleUtility.CreateHandle(new CesiumForUnity.CesiumGeoJsonObject[size]);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1jzgre4y____z2XRrpcqkdPCQ_Property_get_ItemType))]
        unsafe static IntPtr CesiumForUnity_Array1jzgre4y____z2XRrpcqkdPCQ_Property_get_Item(IntPtr thiz, int index, IntPtr* reinteropException)
        {
            try
            {
                // The handle returned for an element is independent of the array's handle.
                return ObjectHandleUtility.CreateHandle(((CesiumForUnity.CesiumGeoJsonObject[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index]);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1jzgre4y____z2XRrpcqkdPCQ_Property_get_LengthType))]
        unsafe static int CesiumForUnity_Array1jzgre4y____z2XRrpcqkdPCQ_Property_get_Length(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // The cast accepts any array whose element type is CesiumGeoJsonObject or derived
                // from it, by array covariance.
                return ((CesiumForUnity.CesiumGeoJsonObject[])ObjectHandleUtility.GetObjectFromHandle(thiz)).Length;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1jzgre4y____z2XRrpcqkdPCQ_SetItemType))]
        static void CesiumForUnity_Array1jzgre4y____z2XRrpcqkdPCQ_SetItem(IntPtr thiz, int index, IntPtr value)
        {
            ((CesiumForUnity.CesiumGeoJsonObject[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index] = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(value);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1Ea3u_FSu6I3JyOgXtuq8Lw_Constructor_SizeType))]
        static IntPtr CesiumForUnity_Array1Ea3u_FSu6I3JyOgXtuq8Lw_Constructor_Size(int size)
        {
            // Same allocation as the other typed constructors; the returned handle is the only way
            // native code can reach this array afterwards.
            return ObjectHandleUtility.CreateHandle(new CesiumForUnity.CesiumGeoJsonPolygon[size]);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1Ea3u_FSu6I3JyOgXtuq8Lw_Property_get_ItemType))]
        unsafe static IntPtr CesiumForUnity_Array1Ea3u_FSu6I3JyOgXtuq8Lw_Property_get_Item(IntPtr thiz, int index, IntPtr* reinteropException)
        {
            try
            {
                // Out-of-range reads come back as IntPtr.Zero plus an exception handle, never as a
                // handle to some other element.
                return ObjectHandleUtility.CreateHandle(((CesiumForUnity.CesiumGeoJsonPolygon[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index]);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1Ea3u_FSu6I3JyOgXtuq8Lw_Property_get_LengthType))]
        unsafe static int CesiumForUnity_Array1Ea3u_FSu6I3JyOgXtuq8Lw_Property_get_Length(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // Length is read again on every call, so native code holds no cached count to keep
                // in step.
                return ((CesiumForUnity.CesiumGeoJsonPolygon[])ObjectHandleUtility.GetObjectFromHandle(thiz)).Length;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1Ea3u_FSu6I3JyOgXtuq8Lw_SetItemType))]
        static void CesiumForUnity_Array1Ea3u_FSu6I3JyOgXtuq8Lw_SetItem(IntPtr thiz, int index, IntPtr value)
        {
            ((CesiumForUnity.CesiumGeoJsonPolygon[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index] = (CesiumForUnity.CesiumGeoJsonPolygon)ObjectHandleUtility.GetObjectFromHandle(value);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1z_rdtaHehbYFGG7_o6BG8A_Constructor_SizeType))]
        static IntPtr CesiumForUnity_Array1z_rdtaHehbYFGG7_o6BG8A_Constructor_Size(int size)
        {
            // Creating the array places no objects in it; each element holds the default value
            // until SetItem writes it.
            return ObjectHandleUtility.CreateHandle(new CesiumForUnity.CesiumGlobeAnchor[size]);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1z_rdtaHehbYFGG7_o6BG8A_Property_get_ItemType))]
        unsafe static IntPtr CesiumForUnity_Array1z_rdtaHehbYFGG7_o6BG8A_Property_get_Item(IntPtr thiz, int index, IntPtr* reinteropException)
        {
            try
            {
                // Same failure rule as the other getters: the slot receives the exception handle
                // and the return value is IntPtr.Zero.
                return ObjectHandleUtility.CreateHandle(((CesiumForUnity.CesiumGlobeAnchor[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index]);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1z_rdtaHehbYFGG7_o6BG8A_Property_get_LengthType))]
        unsafe static int CesiumForUnity_Array1z_rdtaHehbYFGG7_o6BG8A_Property_get_Length(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // A negative or large index plays no part here; only the array handle has to
                // resolve to a CesiumGlobeAnchor array.
                return ((CesiumForUnity.CesiumGlobeAnchor[])ObjectHandleUtility.GetObjectFromHandle(thiz)).Length;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1z_rdtaHehbYFGG7_o6BG8A_SetItemType))]
        static void CesiumForUnity_Array1z_rdtaHehbYFGG7_o6BG8A_SetItem(IntPtr thiz, int index, IntPtr value)
        {
            ((CesiumForUnity.CesiumGlobeAnchor[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index] = (CesiumForUnity.CesiumGlobeAnchor)ObjectHandleUtility.GetObjectFromHandle(value);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1ZGDJSmHIWkpdZUA2__x4YSg_Constructor_SizeType))]
        static IntPtr CesiumForUnity_Array1ZGDJSmHIWkpdZUA2__x4YSg_Constructor_Size(int size)
        {
            // Allocates an array of CesiumMetadataValue elements, with the same zero-size and
            // negative-size rules as the other typed constructors.
            return ObjectHandleUtility.CreateHandle(new CesiumForUnity.CesiumMetadataValue[size]);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1ZGDJSmHIWkpdZUA2__x4YSg_Property_get_ItemType))]
        unsafe static IntPtr CesiumForUnity_Array1ZGDJSmHIWkpdZUA2__x4YSg_Property_get_Item(IntPtr thiz, int index, IntPtr* reinteropException)
        {
            try
            {
                // The element is read once and wrapped in a handle.
                return ObjectHandleUtility.CreateHandle(((CesiumForUnity.CesiumMetadataValue[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index]);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1ZGDJSmHIWkpdZUA2__x4YSg_Property_get_LengthType))]
        unsafe static int CesiumForUnity_Array1ZGDJSmHIWkpdZUA2__x4YSg_Property_get_Length(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // 0 is returned both for an empty array and on failure, so the slot decides which
                // one occurred.
                return ((CesiumForUnity.CesiumMetadataValue[])ObjectHandleUtility.GetObjectFromHandle(thiz)).Length;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1ZGDJSmHIWkpdZUA2__x4YSg_SetItemType))]
        static void CesiumForUnity_Array1ZGDJSmHIWkpdZUA2__x4YSg_SetItem(IntPtr thiz, int index, IntPtr value)
        {
            ((CesiumForUnity.CesiumMetadataValue[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index] = (CesiumForUnity.CesiumMetadataValue)ObjectHandleUtility.GetObjectFromHandle(value);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1kNiDVzSGuzF8qqiZrHNiBQ_Constructor_SizeType))]
        static IntPtr CesiumForUnity_Array1kNiDVzSGuzF8qqiZrHNiBQ_Constructor_Size(int size)
        {
            // Allocates a CesiumPropertyTable array; the returned handle is then used with the
            // generic System.Array length entry point or the item getter below.
            return ObjectHandleUtility.CreateHandle(new CesiumForUnity.CesiumPropertyTable[size]);
        }

        [AOT.MonoPInvokeCallbackAttribute(typeof(CesiumForUnity_Array1kNiDVzSGuzF8qqiZrHNiBQ_Property_get_ItemType))]
        unsafe static IntPtr CesiumForUnity_Array1kNiDVzSGuzF8qqiZrHNiBQ_Property_get_Item(IntPtr thiz, int index, IntPtr* reinteropException)
        {
            try
            {
                // With a 5-element array, index 4 returns a handle to the last element and index 5
                // throws IndexOutOfRangeException, which is caught and reported.
                return ObjectHandleUtility.CreateHandle(((CesiumForUnity.CesiumPropertyTable[])ObjectHandleUtility.GetObjectFromHandle(thiz))[index]);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // IntPtr.Zero on failure; the exception handle in the slot carries the cause.
                return default;
            }
        }
    }
}
