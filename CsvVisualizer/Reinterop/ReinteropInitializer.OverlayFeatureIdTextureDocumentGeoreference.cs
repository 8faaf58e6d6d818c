/*
 * Exposes members of a GeoJSON raster overlay component, a feature ID texture, a GeoJSON document
 * and a georeference to native code as static callbacks marked MonoPInvokeCallback, so that under
 * ahead-of-time compilation they can be called through function pointers. Managed objects cross as
 * nint handles: most callbacks resolve their arguments with
 * ObjectHandleUtility.GetObjectFromHandle, cast them, make one member access and wrap any
 * reference result with CreateHandle. Bools cross as bytes, numbers and enums by value, and
 * structs through a pointer the caller supplies. Callbacks that take a reinteropException slot
 * write any exception there and return the default value; the NativeImplementation getters catch
 * nothing.
 */
namespace Reinterop
{
    internal partial class ReinteropInitializer
    {
        #region Copied from CesiumForUnity/_reinterop_generated/CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay.cs
        /// <summary>
        /// Looks up a CesiumPrimitiveFeatures component on the overlay's GameObject and returns it
        /// as a handle. The inner cast to the overlay type throws InvalidCastException if thiz
        /// resolves to any other type. That exception is caught and reported with a zero return, so
        /// the call never runs on an object of the wrong type.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallGetComponent_rQkkHgP4S0DBS3JoaG7KAwType))]
        private static unsafe nint CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallGetComponent_rQkkHgP4S0DBS3JoaG7KAw(nint thiz, nint* reinteropException)
        {
            try
            {
                // The outer upcast to UnityEngine.Component binds the call to Component's generic
                // GetComponent, not to any member of the same name that the overlay type might
                // declare.
                var returnValue = ((UnityEngine.Component)(CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).GetComponent<CesiumForUnity.CesiumPrimitiveFeatures>();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // On failure the returned handle is zero, so only the exception slot tells a
                // failed call apart from a zero handle produced by a successful call.
                return default;
            }
        }

        /// <summary>
        /// Returns a handle to the GameObject the overlay is attached to, read through the
        /// Component cast so that the inherited property is used.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_gameObjectType))]
        private static unsafe nint CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_gameObject(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((UnityEngine.Component)(CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).gameObject;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns a handle to the Transform of the overlay's GameObject. Like gameObject, it goes
        /// through the Component cast and reports a wrong-typed thiz through the exception slot.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_transformType))]
        private static unsafe nint CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_transform(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((UnityEngine.Component)(CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).transform;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns Unity's instance ID directly as an int, with no handle, because it is a plain
        /// value. The cast goes up to UnityEngine.Object, where GetInstanceID lives.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallGetInstanceID_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe int CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallGetInstanceID_1B2M2Y8AsgTpgAmY7PhCfg(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((UnityEngine.Object)(CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).GetInstanceID();
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // A failed call returns 0 here. The caller must check reinteropException before
                // treating the result as an ID.
                return default;
            }
        }

        /// <summary>
        /// Passes the HideFlags enum across by value, as its underlying integer.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_hideFlagsType))]
        private static unsafe UnityEngine.HideFlags CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_hideFlags(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((UnityEngine.Object)(CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).hideFlags;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // The default returned on failure is HideFlags.None, so a failed read looks like
                // an empty set of flags unless the exception slot is checked.
                return default;
            }
        }

        /// <summary>
        /// The object name is a managed string, so it goes back as a handle that the native side
        /// resolves to reach the text.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_nameType))]
        private static unsafe nint CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_name(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((UnityEngine.Object)(CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).name;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Reads enabled through an upcast to UnityEngine.Behaviour, the Unity base type that
        /// declares it. The bool crosses as an explicit byte, 1 for enabled and 0 otherwise, so
        /// both sides agree on its size and values.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_enabledType))]
        private static unsafe byte CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_enabled(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((UnityEngine.Behaviour)(CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).enabled;
                return returnValue ? (byte)1 : (byte)0;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // A failure also yields 0 here, which native code would read as disabled if it
                // skipped the exception check.
                return default;
            }
        }

        /// <summary>
        /// Starts a coroutine on the overlay from an enumerator supplied by the native side. The
        /// routine handle must resolve to a System.Collections.IEnumerator, or the cast throws and
        /// is reported. No upcast is used, so overload resolution on the overlay type picks the
        /// IEnumerator overload of StartCoroutine. The resulting Coroutine object is returned
        /// wrapped in a handle.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallStartCoroutine_ZFMblNea9_yxHzcTccrQTwType))]
        private static unsafe nint CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallStartCoroutine_ZFMblNea9_yxHzcTccrQTw(nint thiz, nint routine, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).StartCoroutine((System.Collections.IEnumerator)ObjectHandleUtility.GetObjectFromHandle(routine));
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Compares two handles as Unity objects. Both sides are cast to UnityEngine.Object so that
        /// Unity's overloaded operator is chosen instead of reference comparison on object. Neither
        /// handle has to be an overlay: any Unity object or null passes the cast, while a non-Unity
        /// object throws InvalidCastException.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Callop_Inequality_5bi2N6jTkaYVhpHPRxL2WgType))]
        private static unsafe byte CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Callop_Inequality_5bi2N6jTkaYVhpHPRxL2Wg(nint x, nint y, nint* reinteropException)
        {
            try
            {
                var returnValue = (UnityEngine.Object)ObjectHandleUtility.GetObjectFromHandle(x) != (UnityEngine.Object)ObjectHandleUtility.GetObjectFromHandle(y);
                return returnValue ? (byte)1 : (byte)0;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // For this operator the failure value 0 reads as "the objects are equal". A caller
                // that ignores the exception slot would therefore draw the wrong conclusion from a
                // failed comparison.
                return default;
            }
        }

        /// <summary>
        /// Uses the same casts and failure handling as the inequality callback, but with Unity's ==
        /// operator. Here a failure's 0 reads as "not equal".
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Callop_Equality_5bi2N6jTkaYVhpHPRxL2WgType))]
        private static unsafe byte CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Callop_Equality_5bi2N6jTkaYVhpHPRxL2Wg(nint x, nint y, nint* reinteropException)
        {
            try
            {
                var returnValue = (UnityEngine.Object)ObjectHandleUtility.GetObjectFromHandle(x) == (UnityEngine.Object)ObjectHandleUtility.GetObjectFromHandle(y);
                return returnValue ? (byte)1 : (byte)0;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns the overlay's ion access token string wrapped as a handle, as the name getter
        /// does.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_ionAccessTokenType))]
        private static unsafe nint CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_ionAccessToken(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).ionAccessToken;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// The asset ID is a long and crosses by value. A failure returns 0, which the caller must
        /// not treat as a real ID without checking the exception slot.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_ionAssetIDType))]
        private static unsafe long CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_ionAssetID(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).ionAssetID;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns the object held in ionServer, wrapped as a handle with no cast. The handle
        /// resolves to whatever runtime object the property returns.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_ionServerType))]
        private static unsafe nint CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_ionServer(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).ionServer;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns the overlay's document as a handle. If it resolves to a CesiumGeoJsonDocument,
        /// that handle can be passed to the document callbacks further down, such as IsValid,
        /// GetRootObject and the NativeImplementation getter.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_documentType))]
        private static unsafe nint CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_document(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).document;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// The URL string crosses as a handle, like the other string properties.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_urlType))]
        private static unsafe nint CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_url(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).url;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns materialKey wrapped as a handle, following the same pattern as url.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_materialKeyType))]
        private static unsafe nint CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_materialKey(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).materialKey;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Converts the bool to a byte of 1 or 0, as enabled does. A failure also returns 0, which
        /// reads as credits being off unless the exception slot is checked.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_showCreditsOnScreenType))]
        private static unsafe byte CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_showCreditsOnScreen(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).showCreditsOnScreen;
                return returnValue ? (byte)1 : (byte)0;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns the source enum by value. On failure the caller gets the enum's zero value,
        /// which may itself be a named member, so the exception slot is the only dependable failure
        /// signal.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_sourceType))]
        private static unsafe CesiumForUnity.CesiumGeoJsonDocumentRasterOverlaySource CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_source(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).source;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// CesiumVectorStyle is returned through pReturnValue rather than as the return value, so
        /// the caller must reserve storage for the struct and pass its address. The getter is read
        /// into a local first, so the caller's storage is written only after the read has
        /// succeeded.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_defaultStyleType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_defaultStyle(nint thiz, CesiumForUnity.CesiumVectorStyle* pReturnValue, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).defaultStyle;
                *pReturnValue = returnValue;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// The byte count crosses as a long by value, and 0 is returned on failure.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_subTileCacheBytesType))]
        private static unsafe long CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_subTileCacheBytes(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).subTileCacheBytes;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Passes the float straight through. A failure returns 0.0, which looks like a real
        /// setting unless the exception slot is checked.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_maximumScreenSpaceErrorType))]
        private static unsafe float CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_maximumScreenSpaceError(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).maximumScreenSpaceError;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// The int crosses by value, with 0 returned on failure, the same as the two int getters
        /// that follow.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_maximumTextureSizeType))]
        private static unsafe int CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_maximumTextureSize(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).maximumTextureSize;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns the maximum number of simultaneous tile loads as an int, with the same failure
        /// handling.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_maximumSimultaneousTileLoadsType))]
        private static unsafe int CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_maximumSimultaneousTileLoads(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).maximumSimultaneousTileLoads;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns mipLevels as an int by value, and 0 on failure.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_mipLevelsType))]
        private static unsafe int CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_mipLevels(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).mipLevels;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Calls AddToTileset on the overlay. There is no result, and reinteropException is written
        /// only when something throws. The caller can therefore tell success from failure only if
        /// the slot held zero before the call.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallAddToTileset_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallAddToTileset_1B2M2Y8AsgTpgAmY7PhCfg(nint thiz, nint* reinteropException)
        {
            try
            {
                ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).AddToTileset();
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// The counterpart of AddToTileset, with the same failure handling. This callback does not
        /// check whether the overlay was added first; any such check is left to RemoveFromTileset
        /// itself.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallRemoveFromTileset_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallRemoveFromTileset_1B2M2Y8AsgTpgAmY7PhCfg(nint thiz, nint* reinteropException)
        {
            try
            {
                ((CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz)).RemoveFromTileset();
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Returns the raw native pointer held by the overlay's NativeImplementation, or zero when
        /// thiz resolves to null. It has no exception pointer and no try/catch, so an exception
        /// from the cast or the property access is not caught here.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_NativeImplementationType))]
        private static nint CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_NativeImplementation(nint thiz)
        {
            var obj = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
            // Because == is Unity's overloaded operator, a destroyed overlay also returns zero
            // without NativeImplementation being touched. DangerousGetHandle gives the raw value
            // without adding a reference to the SafeHandle.
            return obj == null ? System.IntPtr.Zero : obj.NativeImplementation.DangerousGetHandle();
        }
        #endregion

        #region Copied from CesiumForUnity/_reinterop_generated/CesiumForUnity.CesiumFeatureIdTexture.cs
        /// <summary>
        /// Creates a CesiumFeatureIdTexture with its parameterless constructor and returns a handle
        /// to it. It takes no thiz because no instance exists yet.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumFeatureIdTexture_Construct_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe nint CesiumForUnity_CesiumFeatureIdTexture_Construct_1B2M2Y8AsgTpgAmY7PhCfg(nint* reinteropException)
        {
            try
            {
                var returnValue = new CesiumForUnity.CesiumFeatureIdTexture();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns featureCount as a long by value, and 0 on failure.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumFeatureIdTexture_Property_get_featureCountType))]
        private static unsafe long CesiumForUnity_CesiumFeatureIdTexture_Property_get_featureCount(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumFeatureIdTexture)ObjectHandleUtility.GetObjectFromHandle(thiz)).featureCount;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Writes the long supplied by the native side straight into featureCount. This callback
        /// does no range check, so any value the property setter accepts is stored.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumFeatureIdTexture_Property_set_featureCountType))]
        private static unsafe void CesiumForUnity_CesiumFeatureIdTexture_Property_set_featureCount(nint thiz, long value, nint* reinteropException)
        {
            try
            {
                ((CesiumForUnity.CesiumFeatureIdTexture)ObjectHandleUtility.GetObjectFromHandle(thiz)).featureCount = value;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// The label string goes back as a handle.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumFeatureIdTexture_Property_get_labelType))]
        private static unsafe nint CesiumForUnity_CesiumFeatureIdTexture_Property_get_label(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumFeatureIdTexture)ObjectHandleUtility.GetObjectFromHandle(thiz)).label;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// The value handle is cast to string, so it must resolve to a string or null. Anything
        /// else throws InvalidCastException before the setter runs, so label keeps its old value
        /// and the exception is reported.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumFeatureIdTexture_Property_set_labelType))]
        private static unsafe void CesiumForUnity_CesiumFeatureIdTexture_Property_set_label(nint thiz, nint value, nint* reinteropException)
        {
            try
            {
                ((CesiumForUnity.CesiumFeatureIdTexture)ObjectHandleUtility.GetObjectFromHandle(thiz)).label = (string)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Returns nullFeatureId as a long, and 0 on failure. A caller cannot tell that 0 apart
        /// from a stored zero without checking the exception slot.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumFeatureIdTexture_Property_get_nullFeatureIdType))]
        private static unsafe long CesiumForUnity_CesiumFeatureIdTexture_Property_get_nullFeatureId(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumFeatureIdTexture)ObjectHandleUtility.GetObjectFromHandle(thiz)).nullFeatureId;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Assigns nullFeatureId directly from the long argument, with no validation in this
        /// callback.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumFeatureIdTexture_Property_set_nullFeatureIdType))]
        private static unsafe void CesiumForUnity_CesiumFeatureIdTexture_Property_set_nullFeatureId(nint thiz, long value, nint* reinteropException)
        {
            try
            {
                ((CesiumForUnity.CesiumFeatureIdTexture)ObjectHandleUtility.GetObjectFromHandle(thiz)).nullFeatureId = value;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Returns propertyTableIndex as a long by value.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumFeatureIdTexture_Property_get_propertyTableIndexType))]
        private static unsafe long CesiumForUnity_CesiumFeatureIdTexture_Property_get_propertyTableIndex(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumFeatureIdTexture)ObjectHandleUtility.GetObjectFromHandle(thiz)).propertyTableIndex;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Stores propertyTableIndex unchanged from the native argument. If the setter throws, the
        /// exception is reported and no other state is touched here.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumFeatureIdTexture_Property_set_propertyTableIndexType))]
        private static unsafe void CesiumForUnity_CesiumFeatureIdTexture_Property_set_propertyTableIndex(nint thiz, long value, nint* reinteropException)
        {
            try
            {
                ((CesiumForUnity.CesiumFeatureIdTexture)ObjectHandleUtility.GetObjectFromHandle(thiz)).propertyTableIndex = value;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Returns the status enum by value. A failure gives the enum's zero value.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumFeatureIdTexture_Property_get_statusType))]
        private static unsafe CesiumForUnity.CesiumFeatureIdTextureStatus CesiumForUnity_CesiumFeatureIdTexture_Property_get_status(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumFeatureIdTexture)ObjectHandleUtility.GetObjectFromHandle(thiz)).status;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// The enum value crosses by value and is assigned as given. This callback does not check
        /// that it is a named member of CesiumFeatureIdTextureStatus.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumFeatureIdTexture_Property_set_statusType))]
        private static unsafe void CesiumForUnity_CesiumFeatureIdTexture_Property_set_status(nint thiz, CesiumForUnity.CesiumFeatureIdTextureStatus value, nint* reinteropException)
        {
            try
            {
                ((CesiumForUnity.CesiumFeatureIdTexture)ObjectHandleUtility.GetObjectFromHandle(thiz)).status = value;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Unlike the overlay's getter, this one uses `is null`, which tests only the reference and
        /// bypasses any overloaded == the type might have. A missing object returns zero, and
        /// exceptions are not caught.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumFeatureIdTexture_Property_get_NativeImplementationType))]
        private static nint CesiumForUnity_CesiumFeatureIdTexture_Property_get_NativeImplementation(nint thiz)
        {
            var obj = (CesiumForUnity.CesiumFeatureIdTexture)ObjectHandleUtility.GetObjectFromHandle(thiz);
            return obj is null ? System.IntPtr.Zero : obj.NativeImplementation.DangerousGetHandle();
        }
        #endregion

        #region Copied from CesiumForUnity/_reinterop_generated/CesiumForUnity.CesiumGeoJsonDocument.cs
        /// <summary>
        /// Parses a GeoJSON string from the native side into this document and returns
        /// ParseInternal's bool result as 1 or 0. The string arrives as a handle and must resolve
        /// to a string, or the cast throws.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocument_CallParseInternal___Vqb642IqFu5Ewkpazb09gType))]
        private static unsafe byte CesiumForUnity_CesiumGeoJsonDocument_CallParseInternal___Vqb642IqFu5Ewkpazb09g(nint thiz, nint geoJsonString, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoJsonDocument)ObjectHandleUtility.GetObjectFromHandle(thiz)).ParseInternal((string)ObjectHandleUtility.GetObjectFromHandle(geoJsonString));
                return returnValue ? (byte)1 : (byte)0;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // A failure from the cast or from ParseInternal also returns 0, the same byte as
                // an unsuccessful parse, so only reinteropException tells the two apart.
                return default;
            }
        }

        /// <summary>
        /// Creates an empty CesiumGeoJsonDocument with its parameterless constructor and returns a
        /// handle to it. It takes no thiz argument.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocument_Construct_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe nint CesiumForUnity_CesiumGeoJsonDocument_Construct_1B2M2Y8AsgTpgAmY7PhCfg(nint* reinteropException)
        {
            try
            {
                var returnValue = new CesiumForUnity.CesiumGeoJsonDocument();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns the result of GetRootObject wrapped as a handle.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocument_CallGetRootObject_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe nint CesiumForUnity_CesiumGeoJsonDocument_CallGetRootObject_1B2M2Y8AsgTpgAmY7PhCfg(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoJsonDocument)ObjectHandleUtility.GetObjectFromHandle(thiz)).GetRootObject();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns IsValid as 1 or 0. A thrown exception also returns 0, so it is indistinguishable
        /// from an invalid document unless the exception slot is read.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocument_CallIsValid_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe byte CesiumForUnity_CesiumGeoJsonDocument_CallIsValid_1B2M2Y8AsgTpgAmY7PhCfg(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoJsonDocument)ObjectHandleUtility.GetObjectFromHandle(thiz)).IsValid();
                return returnValue ? (byte)1 : (byte)0;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Uses `is null` on the document, as the feature ID texture getter does. A null reference
        /// returns zero, and exceptions are not caught.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocument_Property_get_NativeImplementationType))]
        private static nint CesiumForUnity_CesiumGeoJsonDocument_Property_get_NativeImplementation(nint thiz)
        {
            var obj = (CesiumForUnity.CesiumGeoJsonDocument)ObjectHandleUtility.GetObjectFromHandle(thiz);
            return obj is null ? System.IntPtr.Zero : obj.NativeImplementation.DangerousGetHandle();
        }
        #endregion

        #region Copied from CesiumForUnity/_reinterop_generated/CesiumForUnity.CesiumGeoreference.cs
        /// <summary>
        /// Looks up CesiumPrimitiveFeatures on the georeference's GameObject, the same lookup the
        /// overlay callback performs.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_CallGetComponent_rQkkHgP4S0DBS3JoaG7KAwType))]
        private static unsafe nint CesiumForUnity_CesiumGeoreference_CallGetComponent_rQkkHgP4S0DBS3JoaG7KAw(nint thiz, nint* reinteropException)
        {
            try
            {
                // The georeference entry points repeat the raster overlay's pattern: the same casts pick
                // the inherited Unity members, and any failure comes back through reinteropException.
                var returnValue = ((UnityEngine.Component)(CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).GetComponent<CesiumForUnity.CesiumPrimitiveFeatures>();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns the georeference's GameObject as a handle.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_gameObjectType))]
        private static unsafe nint CesiumForUnity_CesiumGeoreference_Property_get_gameObject(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((UnityEngine.Component)(CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).gameObject;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns the georeference's Transform as a handle.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_transformType))]
        private static unsafe nint CesiumForUnity_CesiumGeoreference_Property_get_transform(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((UnityEngine.Component)(CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).transform;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns the instance ID as an int, and 0 on failure.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_CallGetInstanceID_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe int CesiumForUnity_CesiumGeoreference_CallGetInstanceID_1B2M2Y8AsgTpgAmY7PhCfg(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((UnityEngine.Object)(CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).GetInstanceID();
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns the georeference's HideFlags by value, or None on failure.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_hideFlagsType))]
        private static unsafe UnityEngine.HideFlags CesiumForUnity_CesiumGeoreference_Property_get_hideFlags(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((UnityEngine.Object)(CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).hideFlags;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns the name string wrapped as a handle.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_nameType))]
        private static unsafe nint CesiumForUnity_CesiumGeoreference_Property_get_name(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((UnityEngine.Object)(CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).name;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Reports Behaviour.enabled as a byte of 1 or 0, with 0 also returned on failure.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_enabledType))]
        private static unsafe byte CesiumForUnity_CesiumGeoreference_Property_get_enabled(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((UnityEngine.Behaviour)(CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).enabled;
                return returnValue ? (byte)1 : (byte)0;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Starts a coroutine on the georeference. The routine handle must resolve to an
        /// IEnumerator, and the resulting Coroutine is returned as a handle.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_CallStartCoroutine_ZFMblNea9_yxHzcTccrQTwType))]
        private static unsafe nint CesiumForUnity_CesiumGeoreference_CallStartCoroutine_ZFMblNea9_yxHzcTccrQTw(nint thiz, nint routine, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).StartCoroutine((System.Collections.IEnumerator)ObjectHandleUtility.GetObjectFromHandle(routine));
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Callop_Inequality_5bi2N6jTkaYVhpHPRxL2WgType))]
        private static unsafe byte CesiumForUnity_CesiumGeoreference_Callop_Inequality_5bi2N6jTkaYVhpHPRxL2Wg(nint x, nint y, nint* reinteropException)
        {
            try
            {
                // Unity's overloaded operator applies here too, so a destroyed georeference equals null.
                var returnValue = (UnityEngine.Object)ObjectHandleUtility.GetObjectFromHandle(x) != (UnityEngine.Object)ObjectHandleUtility.GetObjectFromHandle(y);
                return returnValue ? (byte)1 : (byte)0;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Shares the inequality callback's casts. A failure's 0 reads as "not equal".
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Callop_Equality_5bi2N6jTkaYVhpHPRxL2WgType))]
        private static unsafe byte CesiumForUnity_CesiumGeoreference_Callop_Equality_5bi2N6jTkaYVhpHPRxL2Wg(nint x, nint y, nint* reinteropException)
        {
            try
            {
                var returnValue = (UnityEngine.Object)ObjectHandleUtility.GetObjectFromHandle(x) == (UnityEngine.Object)ObjectHandleUtility.GetObjectFromHandle(y);
                return returnValue ? (byte)1 : (byte)0;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Subscribes a managed Action, given by handle, to the georeference's changed event.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Calladd_changed_lHaT5LN6vSYwmLLE2__7bOwType))]
        private static unsafe void CesiumForUnity_CesiumGeoreference_Calladd_changed_lHaT5LN6vSYwmLLE2__7bOw(nint thiz, nint value, nint* reinteropException)
        {
            try
            {
                // The handle must resolve to an Action. Removing needs a handle to a delegate equal
                // to the one that was added; an unknown one leaves the subscriptions unchanged.
                ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).changed += (System.Action)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Unsubscribes the Action behind the handle from changed. A failed cast is caught and
        /// reported, and the subscriptions are left as they were.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Callremove_changed_lHaT5LN6vSYwmLLE2__7bOwType))]
        private static unsafe void CesiumForUnity_CesiumGeoreference_Callremove_changed_lHaT5LN6vSYwmLLE2__7bOw(nint thiz, nint value, nint* reinteropException)
        {
            try
            {
                ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).changed -= (System.Action)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// MoveOrigin returns nothing, so success shows only as an untouched exception slot.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_CallMoveOrigin_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe void CesiumForUnity_CesiumGeoreference_CallMoveOrigin_1B2M2Y8AsgTpgAmY7PhCfg(nint thiz, nint* reinteropException)
        {
            // Any exception thrown by MoveOrigin is captured below, so nothing escapes to the
            // native caller.
            try
            {
                ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).MoveOrigin();
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Returns the origin authority enum by value, and its zero value on failure.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_originAuthorityType))]
        private static unsafe CesiumForUnity.CesiumGeoreferenceOriginAuthority CesiumForUnity_CesiumGeoreference_Property_get_originAuthority(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).originAuthority;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns originPlacement by value. A failure returns the enum's zero value, so the
        /// exception slot must be checked before the value is trusted.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_originPlacementType))]
        private static unsafe CesiumForUnity.CesiumGeoreferenceOriginPlacement CesiumForUnity_CesiumGeoreference_Property_get_originPlacement(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).originPlacement;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_longitudeType))]
        private static unsafe double CesiumForUnity_CesiumGeoreference_Property_get_longitude(nint thiz, nint* reinteropException)
        {
            try
            {
                // The coordinates cross as doubles, so nothing is narrowed on the way out.
                return ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).longitude;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns latitude as a double. A failure returns 0.0, which is also a real latitude, so
        /// the exception slot is the only way to tell a failed read apart.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_latitudeType))]
        private static unsafe double CesiumForUnity_CesiumGeoreference_Property_get_latitude(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).latitude;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns height as a double. A failed read returns 0.0, identical to a stored height of
        /// zero.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_heightType))]
        private static unsafe double CesiumForUnity_CesiumGeoreference_Property_get_height(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).height;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns ecefX as a double by value. As with the other coordinates, a failure's 0.0
        /// cannot be told apart from a real zero component without the exception slot.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_ecefXType))]
        private static unsafe double CesiumForUnity_CesiumGeoreference_Property_get_ecefX(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).ecefX;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns ecefY as a double, with the same failure reading as ecefX.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_ecefYType))]
        private static unsafe double CesiumForUnity_CesiumGeoreference_Property_get_ecefY(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).ecefY;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns ecefZ as a double, with the same failure reading as ecefX.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_ecefZType))]
        private static unsafe double CesiumForUnity_CesiumGeoreference_Property_get_ecefZ(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).ecefZ;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns scale as a double, and 0.0 on failure. Callers should check the exception slot
        /// before using the value.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_scaleType))]
        private static unsafe double CesiumForUnity_CesiumGeoreference_Property_get_scale(nint thiz, nint* reinteropException)
        {
            try
            {
                return ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).scale;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Returns the ellipsoid object wrapped as a handle.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_ellipsoidType))]
        private static unsafe nint CesiumForUnity_CesiumGeoreference_Property_get_ellipsoid(nint thiz, nint* reinteropException)
        {
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).ellipsoid;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// The matrix is written through pReturnValue like the overlay's default style; it is left
        /// untouched when the read throws.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_ecefToLocalMatrixType))]
        private static unsafe void CesiumForUnity_CesiumGeoreference_Property_get_ecefToLocalMatrix(nint thiz, Unity.Mathematics.double4x4* pReturnValue, nint* reinteropException)
        {
            // The double4x4 is read into a local before being copied through pReturnValue, so the
            // caller's buffer only ever receives a complete matrix.
            try
            {
                var returnValue = ((CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz)).ecefToLocalMatrix;
                *pReturnValue = returnValue;
            }
            catch (System.Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Returns the georeference's native pointer, or zero when the handle resolves to null.
        /// There is no exception slot, so nothing thrown here is caught.
        /// </summary>
        [AOT.MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoreference_Property_get_NativeImplementationType))]
        private static nint CesiumForUnity_CesiumGeoreference_Property_get_NativeImplementation(nint thiz)
        {
            var obj = (CesiumForUnity.CesiumGeoreference)ObjectHandleUtility.GetObjectFromHandle(thiz);
            // A georeference is a Unity component, so == null also catches a destroyed one, as in
            // the raster overlay's getter.
            return obj == null ? System.IntPtr.Zero : obj.NativeImplementation.DangerousGetHandle();
        }
        #endregion
    }

}
