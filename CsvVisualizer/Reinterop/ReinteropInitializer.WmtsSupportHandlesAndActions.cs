/*
 * Static callbacks that native code calls through function pointers to read and write members of
 * managed Cesium objects, construct them, and build, compare, invoke and combine managed
 * delegates. Managed objects cross the boundary as IntPtr handles. Each callback turns a handle
 * back into its object with ObjectHandleUtility.GetObjectFromHandle, does one member access or
 * call, and returns any managed result as a handle from CreateHandle. Most wrap that work in
 * try/catch and write a handle to any exception into the caller's reinteropException slot,
 * returning zero so the native side can check the slot instead of having the exception unwind into
 * native frames. Booleans cross as bytes, read as nonzero-is-true and returned as 1 or 0.
 */
using System;

namespace Reinterop
{
    partial class ReinteropInitializer
    {
        /// <summary>
        /// MonoPInvokeCallback lets an ahead-of-time compiled Unity build hand this static method
        /// to native code as a function pointer, and its type argument is the delegate type that
        /// fixes the native signature. Every callback below follows the same shape, so a change to
        /// one parameter list must be matched in that delegate type.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_rootTilesYType))]
        static unsafe void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_rootTilesY(IntPtr thiz, int value, IntPtr* reinteropException)
        {
            // Any exception here, including an InvalidCastException from a handle that names
            // another type, is caught rather than crossing into the native caller. The handler
            // writes through reinteropException without a null check, so the native caller must
            // always pass a writable slot.
            try
            {
                // The explicit cast throws if the handle resolves to an object of another type,
                // and the catch below turns that into an exception handle.
                global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay thizObject = (global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // The int is assigned as received, with no range check in this callback. Any
                // validation of the value belongs to the property setter.
                thizObject.rootTilesY = value;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        /// <summary>
        /// The native side passes this boolean property as a byte because a C# bool has no fixed
        /// native layout.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_showCreditsOnScreenType))]
        static unsafe void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_showCreditsOnScreen(IntPtr thiz, byte value, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay thizObject = (global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Any nonzero byte counts as true, so 1 and 255 both set showCreditsOnScreen to
                // true and only 0 sets it to false.
                thizObject.showCreditsOnScreen = value != 0;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_specifyTileMatrixSetLabelsType))]
        static unsafe void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_specifyTileMatrixSetLabels(IntPtr thiz, byte value, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay thizObject = (global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Same byte-to-bool rule as showCreditsOnScreen: value != 0.
                thizObject.specifyTileMatrixSetLabels = value != 0;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_specifyTilingSchemeType))]
        static unsafe void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_specifyTilingScheme(IntPtr thiz, byte value, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay thizObject = (global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Same byte-to-bool rule, so a native true of 1 arrives as true.
                thizObject.specifyTilingScheme = value != 0;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_specifyZoomLevelsType))]
        static unsafe void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_specifyZoomLevels(IntPtr thiz, byte value, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay thizObject = (global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Same byte-to-bool rule as the other specify flags above.
                thizObject.specifyZoomLevels = value != 0;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_styleType))]
        static unsafe void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_style(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay thizObject = (global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // The string arrives as a handle rather than as characters. If the handle resolves
                // to null, the cast yields null and style is set to null. An object that is not a
                // string makes the cast throw.
                thizObject.style = (string)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_subTileCacheBytesType))]
        static unsafe void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_subTileCacheBytes(IntPtr thiz, long value, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay thizObject = (global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // The value is a 64-bit long, so byte counts above int.MaxValue, for example
                // 3,000,000,000, pass through without truncation.
                thizObject.subTileCacheBytes = value;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileHeightType))]
        static unsafe void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileHeight(IntPtr thiz, int value, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay thizObject = (global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Passed as received. A zero or negative height is not rejected here.
                thizObject.tileHeight = value;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileMatrixSetIDType))]
        static unsafe void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileMatrixSetID(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay thizObject = (global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Same handle-to-string conversion as style, with the same behavior for a null or
                // non-string object.
                thizObject.tileMatrixSetID = (string)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileMatrixSetLabelPrefixType))]
        static unsafe void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileMatrixSetLabelPrefix(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay thizObject = (global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Same handle-to-string conversion as style.
                thizObject.tileMatrixSetLabelPrefix = (string)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileMatrixSetLabelsType))]
        static unsafe void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileMatrixSetLabels(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay thizObject = (global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // The cast requires the object behind the handle to be exactly a List<string>. Any
                // other collection type throws InvalidCastException, which is reported through the
                // slot.
                thizObject.tileMatrixSetLabels = (global::System.Collections.Generic.List<string>)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileWidthType))]
        static unsafe void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileWidth(IntPtr thiz, int value, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay thizObject = (global::CesiumForUnity.CesiumWebMapTileServiceRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Passed as received, like tileHeight.
                thizObject.tileWidth = value;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_HeaderEntry_Field_get_NameType))]
        static unsafe IntPtr CesiumForUnity_HeaderEntry_Field_get_Name(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // HeaderEntry is nested in CesiumUrlTemplateRasterOverlay, and the handle must
                // resolve to that nested type.
                global::CesiumForUnity.CesiumUrlTemplateRasterOverlay.HeaderEntry thizObject = (global::CesiumForUnity.CesiumUrlTemplateRasterOverlay.HeaderEntry)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // The native side gets a handle from CreateHandle to the Name string, not the
                // string's characters.
                return ObjectHandleUtility.CreateHandle(thizObject.Name);
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                // IntPtr.Zero is only a placeholder return on failure. The native side tells
                // failure from success by reading the exception slot, not by looking at this
                // value.
                return IntPtr.Zero;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_HeaderEntry_Field_get_ValueType))]
        static unsafe IntPtr CesiumForUnity_HeaderEntry_Field_get_Value(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumUrlTemplateRasterOverlay.HeaderEntry thizObject = (global::CesiumForUnity.CesiumUrlTemplateRasterOverlay.HeaderEntry)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Same as the Name getter: the Value string is returned as a handle.
                return ObjectHandleUtility.CreateHandle(thizObject.Value);
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return IntPtr.Zero;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_HeaderEntry_Field_set_NameType))]
        static unsafe void CesiumForUnity_HeaderEntry_Field_set_Name(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumUrlTemplateRasterOverlay.HeaderEntry thizObject = (global::CesiumForUnity.CesiumUrlTemplateRasterOverlay.HeaderEntry)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // A handle that resolves to null sets Name to null. A non-string object throws in
                // the cast.
                thizObject.Name = (string)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_HeaderEntry_Field_set_ValueType))]
        static unsafe void CesiumForUnity_HeaderEntry_Field_set_Value(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                global::CesiumForUnity.CesiumUrlTemplateRasterOverlay.HeaderEntry thizObject = (global::CesiumForUnity.CesiumUrlTemplateRasterOverlay.HeaderEntry)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Same conversion as the Name setter.
                thizObject.Value = (string)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        /// <summary>
        /// The enum arrives by value rather than as a handle, because RuntimePlatform is a value
        /// type with a fixed integer layout.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_Helpers_CallToString__8pn__Nas4aiRxhf1NkpeKgType))]
        static unsafe IntPtr CesiumForUnity_Helpers_CallToString__8pn__Nas4aiRxhf1NkpeKg(global::UnityEngine.RuntimePlatform value, IntPtr* reinteropException)
        {
            try
            {
                // The call closes the generic Helpers.ToString<T> over RuntimePlatform, and the
                // resulting string goes back as a handle.
                return ObjectHandleUtility.CreateHandle(global::CesiumForUnity.Helpers.ToString<global::UnityEngine.RuntimePlatform>(value));
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return IntPtr.Zero;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_NativeCoroutine_CallGetEnumerator_1B2M2Y8AsgTpgAmY7PhCfgType))]
        static unsafe IntPtr CesiumForUnity_NativeCoroutine_CallGetEnumerator_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // The handle must resolve to a NativeCoroutine, or the cast throws and the failure
                // is reported through the slot.
                global::CesiumForUnity.NativeCoroutine thizObject = (global::CesiumForUnity.NativeCoroutine)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // The enumerator returned by GetEnumerator is wrapped in a handle for the native
                // side.
                return ObjectHandleUtility.CreateHandle(thizObject.GetEnumerator());
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return IntPtr.Zero;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_NativeCoroutine_Construct_cIsazMJakk__Bsh3eD72HgQType))]
        static unsafe IntPtr CesiumForUnity_NativeCoroutine_Construct_cIsazMJakk__Bsh3eD72HgQ(IntPtr callback, IntPtr* reinteropException)
        {
            try
            {
                // The callback handle must resolve to a Func<object, object>. Any other delegate
                // type makes the cast throw before the constructor runs.
                return ObjectHandleUtility.CreateHandle(new global::CesiumForUnity.NativeCoroutine((global::System.Func<object, object>)ObjectHandleUtility.GetObjectFromHandle(callback)));
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return IntPtr.Zero;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_NativeDownloadHandler_CallDispose_1B2M2Y8AsgTpgAmY7PhCfgType))]
        static unsafe void CesiumForUnity_NativeDownloadHandler_CallDispose_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // In the next statement, the cast to DownloadHandler makes Dispose bind to the
                // base class member, which matters if NativeDownloadHandler declares its own
                // member that hides it.
                global::CesiumForUnity.NativeDownloadHandler thizObject = (global::CesiumForUnity.NativeDownloadHandler)ObjectHandleUtility.GetObjectFromHandle(thiz);
                ((global::UnityEngine.Networking.DownloadHandler)thizObject).Dispose();
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_NativeDownloadHandler_Construct_1B2M2Y8AsgTpgAmY7PhCfgType))]
        static unsafe IntPtr CesiumForUnity_NativeDownloadHandler_Construct_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr* reinteropException)
        {
            try
            {
                // A parameterless construction whose only output is the handle to the new handler.
                return ObjectHandleUtility.CreateHandle(new global::CesiumForUnity.NativeDownloadHandler());
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// This accessor has no exception slot and no try block, so an exception here is not
        /// written to any slot.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_NativeDownloadHandler_Property_get_NativeImplementationType))]
        static IntPtr CesiumForUnity_NativeDownloadHandler_Property_get_NativeImplementation(IntPtr thiz)
        {
            // The ?. operator guards only the object itself. A null object yields IntPtr.Zero
            // through ??, but a null NativeImplementation or a wrong-typed handle still throws.
            return ((global::CesiumForUnity.NativeDownloadHandler)ObjectHandleUtility.GetObjectFromHandle(thiz))?.NativeImplementation.DangerousGetHandle() ?? IntPtr.Zero;
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_TestGltfModel_Construct_1B2M2Y8AsgTpgAmY7PhCfgType))]
        static unsafe IntPtr CesiumForUnity_TestGltfModel_Construct_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr* reinteropException)
        {
            try
            {
                // Same construction pattern as NativeDownloadHandler: the new object goes back
                // only as a handle.
                return ObjectHandleUtility.CreateHandle(new global::CesiumForUnity.TestGltfModel());
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return IntPtr.Zero;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_TestGltfModel_Property_get_NativeImplementationType))]
        static IntPtr CesiumForUnity_TestGltfModel_Property_get_NativeImplementation(IntPtr thiz)
        {
            // Same null handling as the NativeDownloadHandler accessor: only a null object maps to
            // IntPtr.Zero.
            return ((global::CesiumForUnity.TestGltfModel)ObjectHandleUtility.GetObjectFromHandle(thiz))?.NativeImplementation.DangerousGetHandle() ?? IntPtr.Zero;
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_TestReinterop_CallThrowAnException_1B2M2Y8AsgTpgAmY7PhCfgType))]
        static unsafe void CesiumForUnity_TestReinterop_CallThrowAnException_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr* reinteropException)
        {
            try
            {
                // Whatever ThrowAnException throws is caught and sent back through the slot, the
                // same way as in the other try-wrapped callbacks.
                global::CesiumForUnity.TestReinterop.ThrowAnException();
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(Reinterop_ObjectHandleUtility_CallCopyHandle_Lk0gUmdC13dRVZ_MAT71egType))]
        static unsafe IntPtr Reinterop_ObjectHandleUtility_CallCopyHandle_Lk0gUmdC13dRVZ_MAT71eg(IntPtr handle, IntPtr* reinteropException)
        {
            try
            {
                // CopyHandle already takes and returns an IntPtr, so its result goes back
                // unchanged, without CreateHandle.
                return global::Reinterop.ObjectHandleUtility.CopyHandle(handle);
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return IntPtr.Zero;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(Reinterop_ObjectHandleUtility_CallCreateHandle_vjOnn8y5DjvqKs3467vAJQType))]
        static unsafe IntPtr Reinterop_ObjectHandleUtility_CallCreateHandle_vjOnn8y5DjvqKs3467vAJQ(IntPtr o, IntPtr* reinteropException)
        {
            try
            {
                // The object behind o is resolved and passed to CreateHandle, so the native side
                // receives another handle to that same object.
                return ObjectHandleUtility.CreateHandle(ObjectHandleUtility.GetObjectFromHandle(o));
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return IntPtr.Zero;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(Reinterop_ObjectHandleUtility_CallFreeHandle_Lk0gUmdC13dRVZ_MAT71egType))]
        static unsafe void Reinterop_ObjectHandleUtility_CallFreeHandle_Lk0gUmdC13dRVZ_MAT71eg(IntPtr handle, IntPtr* reinteropException)
        {
            try
            {
                // The native handle goes straight to ObjectHandleUtility.FreeHandle, and any
                // exception it raises is reported through the slot.
                global::Reinterop.ObjectHandleUtility.FreeHandle(handle);
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(Reinterop_ObjectHandleUtility_CallIsAppDomainFinalizingForUnload_1B2M2Y8AsgTpgAmY7PhCfgType))]
        static unsafe byte Reinterop_ObjectHandleUtility_CallIsAppDomainFinalizingForUnload_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr* reinteropException)
        {
            try
            {
                // The bool result is encoded as 1 or 0.
                return global::Reinterop.ObjectHandleUtility.IsAppDomainFinalizingForUnload() ? (byte)1 : (byte)0;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                // Returning 0 on failure reads as false, so the native side must check the slot to
                // tell a failure from a real false.
                return 0;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(Reinterop_ReinteropException_Construct_XwA9a8yCTL1RNh1m2OT3bAType))]
        static unsafe IntPtr Reinterop_ReinteropException_Construct_XwA9a8yCTL1RNh1m2OT3bA(IntPtr message, IntPtr* reinteropException)
        {
            try
            {
                // The message handle is resolved to a string. A non-string object throws in the
                // cast, and a null resolves to a null message.
                return ObjectHandleUtility.CreateHandle(new global::Reinterop.ReinteropException((string)ObjectHandleUtility.GetObjectFromHandle(message)));
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return IntPtr.Zero;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(Reinterop_ReinteropException_Property_get_MessageType))]
        static unsafe IntPtr Reinterop_ReinteropException_Property_get_Message(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                global::Reinterop.ReinteropException thizObject = (global::Reinterop.ReinteropException)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Exception.Message is returned as a handle.
                return ObjectHandleUtility.CreateHandle(thizObject.Message);
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return IntPtr.Zero;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(System_Action_CallInvoke_1B2M2Y8AsgTpgAmY7PhCfgType))]
        static unsafe void System_Action_CallInvoke_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                // The handle must resolve to an Action. Any other delegate type, such as
                // Action<T>, throws in the cast.
                global::System.Action thizObject = (global::System.Action)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Exceptions thrown by any method in the delegate's invocation list are caught
                // below and reported through the slot.
                thizObject.Invoke();
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(System_Action_Callop_Equality__iYzpyUo7S__gDd8L5jFzrgType))]
        static unsafe byte System_Action_Callop_Equality__iYzpyUo7S__gDd8L5jFzrg(IntPtr d1, IntPtr d2, IntPtr* reinteropException)
        {
            try
            {
                // Casting both operands to object forces reference equality. Two separately
                // created delegates bound to the same target and method give 0 here, but 1 in the
                // Delegate overload below. The casts to MulticastDelegate throw if either handle
                // is not a delegate.
                return (object)(global::System.MulticastDelegate)ObjectHandleUtility.GetObjectFromHandle(d1) == (object)(global::System.MulticastDelegate)ObjectHandleUtility.GetObjectFromHandle(d2) ? (byte)1 : (byte)0;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return 0;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(System_Action_Callop_Equality_a0RmOPC1vpOfulhhfnafBAType))]
        static unsafe byte System_Action_Callop_Equality_a0RmOPC1vpOfulhhfnafBA(IntPtr d1, IntPtr d2, IntPtr* reinteropException)
        {
            try
            {
                // Delegate's == operator compares type, targets and invocation lists. In the
                // example above, two distinct Action instances built on the same wrapper's Invoke
                // compare equal and return 1.
                return (global::System.Delegate)ObjectHandleUtility.GetObjectFromHandle(d1) == (global::System.Delegate)ObjectHandleUtility.GetObjectFromHandle(d2) ? (byte)1 : (byte)0;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return 0;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(System_Action_Callop_Inequality__iYzpyUo7S__gDd8L5jFzrgType))]
        static unsafe byte System_Action_Callop_Inequality__iYzpyUo7S__gDd8L5jFzrg(IntPtr d1, IntPtr d2, IntPtr* reinteropException)
        {
            try
            {
                // The reference-inequality counterpart of the object comparison above. It returns
                // 1 whenever the two handles resolve to different delegate instances, even if they
                // are otherwise identical.
                return (object)(global::System.MulticastDelegate)ObjectHandleUtility.GetObjectFromHandle(d1) != (object)(global::System.MulticastDelegate)ObjectHandleUtility.GetObjectFromHandle(d2) ? (byte)1 : (byte)0;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return 0;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(System_Action_Callop_Inequality_a0RmOPC1vpOfulhhfnafBAType))]
        static unsafe byte System_Action_Callop_Inequality_a0RmOPC1vpOfulhhfnafBA(IntPtr d1, IntPtr d2, IntPtr* reinteropException)
        {
            try
            {
                // The value-inequality counterpart of the Delegate comparison above. It is 1
                // exactly when that == would give 0.
                return (global::System.Delegate)ObjectHandleUtility.GetObjectFromHandle(d1) != (global::System.Delegate)ObjectHandleUtility.GetObjectFromHandle(d2) ? (byte)1 : (byte)0;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return 0;
            }
        }

        /// <summary>
        /// Combine, CreateDelegate, DisposeDelegate and RemoveDelegate take no exception slot and
        /// have no try block, so an exception from a bad handle is not written to any slot.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(System_Action_CombineDelegatesType))]
        static IntPtr System_Action_CombineDelegates(IntPtr thiz, IntPtr rhs)
        {
            global::System.Action thizDelegate = (global::System.Action)ObjectHandleUtility.GetObjectFromHandle(thiz);
            global::System.Action rhsDelegate = (global::System.Action)ObjectHandleUtility.GetObjectFromHandle(rhs);
            // Delegate.Combine appends rhs's invocation list after thiz's. For example, [a]
            // combined with [b] gives [a, b]. If either side is null, the other is returned as is.
            // The result is a different delegate, so the native side gets a new handle and the
            // inputs are unchanged.
            return ObjectHandleUtility.CreateHandle((global::System.Action)global::System.Delegate.Combine(thizDelegate, rhsDelegate));
        }

        [AOT.MonoPInvokeCallback(typeof(System_Action_CreateDelegateType))]
        static IntPtr System_Action_CreateDelegate(IntPtr callbackFunction)
        {
            // The native function pointer is wrapped in an ActionNativeFunction, and the Action is
            // bound to that wrapper's Invoke. This makes the wrapper the delegate's Target, which
            // DisposeDelegate depends on.
            return ObjectHandleUtility.CreateHandle(new global::System.Action(new ActionNativeFunction(callbackFunction).Invoke));
        }

        [AOT.MonoPInvokeCallback(typeof(System_Action_DisposeDelegateType))]
        static void System_Action_DisposeDelegate(IntPtr thiz)
        {
            // For a delegate made by CreateDelegate, Target is its ActionNativeFunction. For other
            // delegates, as yields null and nothing is disposed. For a combined delegate, Target
            // is the target of its last entry, so only that entry's wrapper can be reached.
            ActionNativeFunction nativeFunction = ((global::System.Action)ObjectHandleUtility.GetObjectFromHandle(thiz)).Target as ActionNativeFunction;
            if (nativeFunction != null)
            {
                // The wrapper's own Dispose decides what is released. This method only finds the
                // wrapper and calls it.
                nativeFunction.Dispose();
            }
        }

        [AOT.MonoPInvokeCallback(typeof(System_Action_RemoveDelegateType))]
        static IntPtr System_Action_RemoveDelegate(IntPtr thiz, IntPtr rhs)
        {
            global::System.Action thizDelegate = (global::System.Action)ObjectHandleUtility.GetObjectFromHandle(thiz);
            global::System.Action rhsDelegate = (global::System.Action)ObjectHandleUtility.GetObjectFromHandle(rhs);
            // Delegate.Remove takes out the last occurrence of rhs's invocation list. For example,
            // [a, b, a] minus [a] gives [a, b]. If nothing is left, the result is null, and the
            // native side receives CreateHandle's handle for that.
            return ObjectHandleUtility.CreateHandle((global::System.Action)global::System.Delegate.Remove(thizDelegate, rhsDelegate));
        }

        [AOT.MonoPInvokeCallback(typeof(System_ActiontNi2k19__KqyBGbofpB9OHg_CallInvoke_CeSyghvKou2Md_KVHN__BzAType))]
        static unsafe void System_ActiontNi2k19__KqyBGbofpB9OHg_CallInvoke_CeSyghvKou2Md_KVHN__BzA(IntPtr thiz, IntPtr obj, IntPtr* reinteropException)
        {
            try
            {
                // The handle must resolve to exactly Action<CesiumGeoJsonDocument>. A plain Action
                // throws in the cast.
                global::System.Action<global::CesiumForUnity.CesiumGeoJsonDocument> thizObject = (global::System.Action<global::CesiumForUnity.CesiumGeoJsonDocument>)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // The obj handle is resolved and cast to CesiumGeoJsonDocument before the invoke.
                // A null object is passed through as a null argument, and a wrong type throws
                // before any delegate target runs.
                thizObject.Invoke((global::CesiumForUnity.CesiumGeoJsonDocument)ObjectHandleUtility.GetObjectFromHandle(obj));
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
            }
        }

        [AOT.MonoPInvokeCallback(typeof(System_ActiontNi2k19__KqyBGbofpB9OHg_Callop_Equality__iYzpyUo7S__gDd8L5jFzrgType))]
        static unsafe byte System_ActiontNi2k19__KqyBGbofpB9OHg_Callop_Equality__iYzpyUo7S__gDd8L5jFzrg(IntPtr d1, IntPtr d2, IntPtr* reinteropException)
        {
            try
            {
                // Reference equality through object, as in the Action version: distinct instances
                // give 0 even when bound to the same wrapper.
                return (object)(global::System.MulticastDelegate)ObjectHandleUtility.GetObjectFromHandle(d1) == (object)(global::System.MulticastDelegate)ObjectHandleUtility.GetObjectFromHandle(d2) ? (byte)1 : (byte)0;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return 0;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(System_ActiontNi2k19__KqyBGbofpB9OHg_Callop_Equality_a0RmOPC1vpOfulhhfnafBAType))]
        static unsafe byte System_ActiontNi2k19__KqyBGbofpB9OHg_Callop_Equality_a0RmOPC1vpOfulhhfnafBA(IntPtr d1, IntPtr d2, IntPtr* reinteropException)
        {
            try
            {
                // Value equality through Delegate's operator: same type, targets and invocation
                // lists give 1.
                return (global::System.Delegate)ObjectHandleUtility.GetObjectFromHandle(d1) == (global::System.Delegate)ObjectHandleUtility.GetObjectFromHandle(d2) ? (byte)1 : (byte)0;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return 0;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(System_ActiontNi2k19__KqyBGbofpB9OHg_Callop_Inequality__iYzpyUo7S__gDd8L5jFzrgType))]
        static unsafe byte System_ActiontNi2k19__KqyBGbofpB9OHg_Callop_Inequality__iYzpyUo7S__gDd8L5jFzrg(IntPtr d1, IntPtr d2, IntPtr* reinteropException)
        {
            try
            {
                // Reference inequality, the negation of the object comparison above.
                return (object)(global::System.MulticastDelegate)ObjectHandleUtility.GetObjectFromHandle(d1) != (object)(global::System.MulticastDelegate)ObjectHandleUtility.GetObjectFromHandle(d2) ? (byte)1 : (byte)0;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return 0;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(System_ActiontNi2k19__KqyBGbofpB9OHg_Callop_Inequality_a0RmOPC1vpOfulhhfnafBAType))]
        static unsafe byte System_ActiontNi2k19__KqyBGbofpB9OHg_Callop_Inequality_a0RmOPC1vpOfulhhfnafBA(IntPtr d1, IntPtr d2, IntPtr* reinteropException)
        {
            try
            {
                // Value inequality, the negation of the Delegate comparison above.
                return (global::System.Delegate)ObjectHandleUtility.GetObjectFromHandle(d1) != (global::System.Delegate)ObjectHandleUtility.GetObjectFromHandle(d2) ? (byte)1 : (byte)0;
            }
            catch (Exception ex)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(ex);
                return 0;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(System_ActiontNi2k19__KqyBGbofpB9OHg_CombineDelegatesType))]
        static IntPtr System_ActiontNi2k19__KqyBGbofpB9OHg_CombineDelegates(IntPtr thiz, IntPtr rhs)
        {
            global::System.Action<global::CesiumForUnity.CesiumGeoJsonDocument> thizDelegate = (global::System.Action<global::CesiumForUnity.CesiumGeoJsonDocument>)ObjectHandleUtility.GetObjectFromHandle(thiz);
            global::System.Action<global::CesiumForUnity.CesiumGeoJsonDocument> rhsDelegate = (global::System.Action<global::CesiumForUnity.CesiumGeoJsonDocument>)ObjectHandleUtility.GetObjectFromHandle(rhs);
            // Same Combine rule as the Action version: thiz's entries come first, then rhs's, and
            // a null side returns the other unchanged.
            return ObjectHandleUtility.CreateHandle((global::System.Action<global::CesiumForUnity.CesiumGeoJsonDocument>)global::System.Delegate.Combine(thizDelegate, rhsDelegate));
        }

        [AOT.MonoPInvokeCallback(typeof(System_ActiontNi2k19__KqyBGbofpB9OHg_CreateDelegateType))]
        static IntPtr System_ActiontNi2k19__KqyBGbofpB9OHg_CreateDelegate(IntPtr callbackFunction)
        {
            // Like the Action version, the native pointer is wrapped in a NativeFunction object
            // whose Invoke the delegate is bound to, so that wrapper becomes the delegate's
            // Target.
            return ObjectHandleUtility.CreateHandle(new global::System.Action<global::CesiumForUnity.CesiumGeoJsonDocument>(new ActiontNi2k19__KqyBGbofpB9OHgNativeFunction(callbackFunction).Invoke));
        }
    }
}
