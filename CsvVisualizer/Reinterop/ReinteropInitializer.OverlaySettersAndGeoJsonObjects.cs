/*
 * Exposes the GeoJSON raster overlay, feature, line string, object and polygon types to native
 * code as private static callbacks marked with MonoPInvokeCallback, so function pointers to them
 * can be called from native code in AOT builds. Every managed object crosses the boundary as an
 * IntPtr handle: each callback turns thiz and any handle arguments back into objects with
 * ObjectHandleUtility.GetObjectFromHandle and casts them, and managed results go back as handles
 * from ObjectHandleUtility.CreateHandle. Plain values such as integers, floats and enums are
 * passed directly, booleans travel as bytes, and style and double3 structs are read or written
 * through pointers. Except for the two NativeImplementation getters, each callback catches any
 * exception, stores a handle to it in *reinteropException and returns a fallback value, so the
 * native caller must check that slot after every call instead of trusting the return value.
 */
using AOT;
using System;

namespace Reinterop
{
    partial class ReinteropInitializer
    {
        /// <summary>
        /// Copies the vector style the native caller points at into the overlay's default style.
        /// CesiumVectorStyle is used as a pointer target, so it is an unmanaged struct, and the
        /// assignment stores a full copy; later changes to the native memory do not reach the
        /// overlay.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_defaultStyleType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_defaultStyle(IntPtr thiz, CesiumForUnity.CesiumVectorStyle* value, IntPtr* reinteropException)
        {
            // Every setter in this group has the same shape: resolve thiz, cast it, assign, and on
            // any exception hand a handle to it back through reinteropException. Nothing is
            // written to that slot on success, so the caller must clear it before the call to tell
            // success from failure.
            try
            {
                // If thiz resolves to an object of another type, the cast throws
                // InvalidCastException and the catch reports it; if it resolves to null, the cast
                // still succeeds and the assignment on the next line throws instead.
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // The pointer is dereferenced inside the try, so any exception raised while
                // reading it is reported through the exception slot like every other failure.
                objectFromHandle.defaultStyle = *value;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Sets the overlay's GeoJSON document from a second handle, which is resolved and cast the
        /// same way as thiz.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_documentType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_document(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // A handle to some other type makes this cast throw before the assignment, leaving
                // document unchanged; a handle that resolves to null sets document to null.
                objectFromHandle.document = (CesiumForUnity.CesiumGeoJsonDocument)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// enabled arrives from native code as a byte and is turned into a bool by comparison with
        /// zero.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_enabledType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_enabled(IntPtr thiz, byte value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Any nonzero byte, for example 1 or 255, becomes true; only 0 becomes false.
                objectFromHandle.enabled = value != 0;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// HideFlags is an enum and crosses the boundary by value, so native code must use the same
        /// underlying integers as UnityEngine.HideFlags; C# does not check that the value is a
        /// defined flag combination.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_hideFlagsType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_hideFlags(IntPtr thiz, UnityEngine.HideFlags value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.hideFlags = value;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// The access token arrives as a handle to a managed String rather than as raw characters,
        /// so native code must already hold a handle that resolves to a String.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_ionAccessTokenType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_ionAccessToken(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // A handle that resolves to null sets ionAccessToken to null; one that resolves to
                // a non-String throws and leaves the token unchanged.
                objectFromHandle.ionAccessToken = (String)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// The asset ID arrives as a 64-bit integer and is assigned unchanged; no range check is
        /// made here, so a zero or negative ID reaches the property as given.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_ionAssetIDType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_ionAssetID(IntPtr thiz, Int64 value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.ionAssetID = value;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// The server handle must resolve to a CesiumIonServer or to null; anything else throws in
        /// the cast before ionServer is touched.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_ionServerType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_ionServer(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.ionServer = (CesiumForUnity.CesiumIonServer)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Replaces materialKey with the String the handle resolves to, with the same null and
        /// wrong-type behaviour as the other String setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_materialKeyType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_materialKey(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.materialKey = (String)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// The float is stored as is; this callback applies no clamping, so values such as 0,
        /// negative numbers or NaN reach the property unchanged.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_maximumScreenSpaceErrorType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_maximumScreenSpaceError(IntPtr thiz, Single value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.maximumScreenSpaceError = value;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// The load count is a 32-bit signed integer passed straight through, with no check in this
        /// callback.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_maximumSimultaneousTileLoadsType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_maximumSimultaneousTileLoads(IntPtr thiz, Int32 value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.maximumSimultaneousTileLoads = value;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// The texture size is assigned directly; both sides must agree that it is a 32-bit signed
        /// integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_maximumTextureSizeType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_maximumTextureSize(IntPtr thiz, Int32 value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.maximumTextureSize = value;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// mipLevels is written straight through as a 32-bit signed integer; no range check is made
        /// here.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_mipLevelsType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_mipLevels(IntPtr thiz, Int32 value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.mipLevels = value;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Renames the overlay with the String the handle resolves to; a handle that resolves to
        /// null passes null to the name setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_nameType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_name(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.name = (String)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Same byte-to-bool rule as the enabled setter: only 0 turns on-screen credits off.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_showCreditsOnScreenType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_showCreditsOnScreen(IntPtr thiz, byte value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.showCreditsOnScreen = value != 0;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// The source selector is an enum passed by value; an integer from native code that matches
        /// no defined member is stored as is, since C# enums accept any value of their underlying
        /// type.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_sourceType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_source(IntPtr thiz, CesiumForUnity.CesiumGeoJsonDocumentRasterOverlaySource value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.source = value;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// The cache size arrives as a 64-bit byte count and is stored unchanged, so sizes above
        /// Int32.MaxValue (2,147,483,647 bytes) fit without truncation.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_subTileCacheBytesType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_subTileCacheBytes(IntPtr thiz, Int64 value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.subTileCacheBytes = value;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Sets the URL from a String handle in the same way as ionAccessToken and materialKey.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_urlType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_url(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.url = (String)ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Calls GetGeometry on the feature and hands the result back as a handle.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonFeature_CallGetGeometry_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonFeature_CallGetGeometry_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonFeature)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // The result is wrapped only after GetGeometry returns, so an exception inside it
                // creates no handle at all.
                var returnValue = objectFromHandle.GetGeometry();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // On failure IntPtr.Zero comes back, so the caller has to read reinteropException
                // to know whether a zero handle means an error.
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Returns the feature's ID as a 64-bit integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonFeature_CallGetIdAsInteger_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe Int64 CesiumForUnity_CesiumGeoJsonFeature_CallGetIdAsInteger_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonFeature)ObjectHandleUtility.GetObjectFromHandle(thiz);
                return objectFromHandle.GetIdAsInteger();
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // The fallback is 0, which the caller cannot tell apart from a genuine ID of 0
                // without checking reinteropException.
                return default;
            }
        }

        /// <summary>
        /// Returns the feature's ID as a handle to the value GetIdAsString produces, or IntPtr.Zero
        /// if anything throws.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonFeature_CallGetIdAsString_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonFeature_CallGetIdAsString_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonFeature)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.GetIdAsString();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Returns the kind of ID the feature carries, as the enum value itself rather than a
        /// handle.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonFeature_CallGetIdType_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe CesiumForUnity.CesiumGeoJsonFeatureIdType CesiumForUnity_CesiumGeoJsonFeature_CallGetIdType_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonFeature)ObjectHandleUtility.GetObjectFromHandle(thiz);
                return objectFromHandle.GetIdType();
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // A failed call returns None, which looks like a feature without an ID unless the
                // exception slot is read.
                return CesiumForUnity.CesiumGeoJsonFeatureIdType.None;
            }
        }

        /// <summary>
        /// Looks up a numeric property by name; the name arrives as a handle that is resolved and
        /// cast to String inside the same try.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonFeature_CallGetNumericProperty_MQ_NmmSVZudZNQqU8P2zAQType))]
        private static unsafe Double CesiumForUnity_CesiumGeoJsonFeature_CallGetNumericProperty_MQ_NmmSVZudZNQqU8P2zAQ(IntPtr thiz, IntPtr propertyName, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonFeature)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // A name handle of the wrong type throws here and is reported like any other
                // failure; the fallback result is 0.0, the default Double.
                return objectFromHandle.GetNumericProperty((String)ObjectHandleUtility.GetObjectFromHandle(propertyName));
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return default;
            }
        }

        /// <summary>
        /// Calls GetPropertiesAsJson on the feature and returns its result as a handle, or
        /// IntPtr.Zero on failure.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonFeature_CallGetPropertiesAsJson_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonFeature_CallGetPropertiesAsJson_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonFeature)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.GetPropertiesAsJson();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Looks up a string property by name and returns the result as a handle; IntPtr.Zero marks
        /// failure.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonFeature_CallGetStringProperty_MQ_NmmSVZudZNQqU8P2zAQType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonFeature_CallGetStringProperty_MQ_NmmSVZudZNQqU8P2zAQ(IntPtr thiz, IntPtr propertyName, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonFeature)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.GetStringProperty((String)ObjectHandleUtility.GetObjectFromHandle(propertyName));
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Checks for a named property and returns the answer as a byte.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonFeature_CallHasProperty_MQ_NmmSVZudZNQqU8P2zAQType))]
        private static unsafe byte CesiumForUnity_CesiumGeoJsonFeature_CallHasProperty_MQ_NmmSVZudZNQqU8P2zAQ(IntPtr thiz, IntPtr propertyName, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonFeature)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.HasProperty((String)ObjectHandleUtility.GetObjectFromHandle(propertyName));
                // 1 means true and 0 means false, the same encoding the boolean setters read.
                return returnValue ? (byte)1 : (byte)0;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // On failure 0 is returned, which reads as "property not present" unless the
                // exception is checked.
                return default;
            }
        }

        /// <summary>
        /// Creates a feature with its parameterless constructor and returns a handle that native
        /// code can pass as thiz to the feature callbacks above.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonFeature_Construct_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonFeature_Construct_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr* reinteropException)
        {
            try
            {
                var returnValue = new CesiumForUnity.CesiumGeoJsonFeature();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Returns the raw pointer inside the feature's NativeImplementation. This callback takes
        /// no exception slot and catches nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonFeature_Property_get_NativeImplementationType))]
        private static IntPtr CesiumForUnity_CesiumGeoJsonFeature_Property_get_NativeImplementation(IntPtr thiz)
        {
            var objectFromHandle = (CesiumForUnity.CesiumGeoJsonFeature)ObjectHandleUtility.GetObjectFromHandle(thiz);
            // DangerousGetHandle returns the raw value without adding a reference to the
            // SafeHandle, so the pointer is only usable while the managed feature and its
            // NativeImplementation stay alive.
            return (objectFromHandle == null) ? IntPtr.Zero : objectFromHandle.NativeImplementation.DangerousGetHandle();
        }

        /// <summary>
        /// Creates a line string with its parameterless constructor and returns a handle to it; its
        /// points are then read and written through the two callbacks below.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonLineString_Construct_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonLineString_Construct_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr* reinteropException)
        {
            try
            {
                var returnValue = new CesiumForUnity.CesiumGeoJsonLineString();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Returns a handle to the array that the points property yields; native code reaches the
        /// double3 elements through that handle, not through a pointer to the element data.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonLineString_Property_get_pointsType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonLineString_Property_get_points(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonLineString)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.points;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Replaces the line string's points with the array the value handle resolves to.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonLineString_Property_set_pointsType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonLineString_Property_set_points(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonLineString)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // The handle must resolve to a double3 array: a handle of another type throws
                // InvalidCastException and leaves points as it was, while one that resolves to
                // null sets points to null.
                objectFromHandle.points = (Unity.Mathematics.double3[])ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Calls ClearStyle on the object; nothing is returned, so success shows only as an
        /// untouched exception slot.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallClearStyle_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonObject_CallClearStyle_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                objectFromHandle.ClearStyle();
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Each GetObjectAs* callback from here calls one accessor on the object and wraps its
        /// result as a handle; if the accessor throws, the exception is reported and IntPtr.Zero
        /// returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsFeature_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsFeature_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.GetObjectAsFeature();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Same pattern for the feature collection accessor: result wrapped as a handle,
        /// IntPtr.Zero on failure.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsFeatureCollection_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsFeatureCollection_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.GetObjectAsFeatureCollection();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Same pattern for the geometry collection accessor.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsGeometryCollection_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsGeometryCollection_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.GetObjectAsGeometryCollection();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Same pattern for the line string accessor; the returned handle can be passed to the line
        /// string callbacks above.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsLineString_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsLineString_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.GetObjectAsLineString();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Same pattern for the multi-line-string accessor.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsMultiLineString_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsMultiLineString_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.GetObjectAsMultiLineString();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Same pattern for the multi-point accessor.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsMultiPoint_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsMultiPoint_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.GetObjectAsMultiPoint();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Same pattern for the multi-polygon accessor.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsMultiPolygon_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsMultiPolygon_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.GetObjectAsMultiPolygon();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Unlike the other GetObjectAs* callbacks, the point is a double3 struct, so it is written
        /// through pReturnValue instead of being wrapped in a handle.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsPoint_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsPoint_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, Unity.Mathematics.double3* pReturnValue, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // The result is held in a local and written out only after GetObjectAsPoint
                // returns, so if the call throws pReturnValue is never written and the caller's
                // buffer keeps its previous contents.
                var returnValue = objectFromHandle.GetObjectAsPoint();
                *pReturnValue = returnValue;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Same pattern for the polygon accessor; the handle can be passed to the polygon rings
        /// callbacks at the end.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsPolygon_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsPolygon_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.GetObjectAsPolygon();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Reports the object's GeoJSON type as the enum value itself.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallGetObjectType_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe CesiumForUnity.CesiumGeoJsonObjectType CesiumForUnity_CesiumGeoJsonObject_CallGetObjectType_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                return objectFromHandle.GetObjectType();
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // The fallback is Point, a real type, so a failed call returns the same value as a
                // genuine Point; check reinteropException before using the result.
                return CesiumForUnity.CesiumGeoJsonObjectType.Point;
            }
        }

        /// <summary>
        /// Writes the object's style into caller memory through pReturnValue, the reverse of
        /// SetStyle.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallGetStyle_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonObject_CallGetStyle_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, CesiumForUnity.CesiumVectorStyle* pReturnValue, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // The caller must supply room for one CesiumVectorStyle; if GetStyle throws, that
                // memory is left unwritten.
                var returnValue = objectFromHandle.GetStyle();
                *pReturnValue = returnValue;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Encodes HasStyle as a byte, 1 for true and 0 for false.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallHasStyle_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe byte CesiumForUnity_CesiumGeoJsonObject_CallHasStyle_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.HasStyle();
                return returnValue ? (byte)1 : (byte)0;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // On failure this returns 0, which reads as "no style of its own" unless the
                // exception is checked.
                return default;
            }
        }

        /// <summary>
        /// Encodes IsValid as a byte, 1 for true and 0 for false.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallIsValid_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe byte CesiumForUnity_CesiumGeoJsonObject_CallIsValid_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.IsValid();
                return returnValue ? (byte)1 : (byte)0;
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                // On failure 0 is returned, the same value as for an object that reports itself
                // invalid, so only the exception slot tells them apart.
                return default;
            }
        }

        /// <summary>
        /// The style is read from the caller's memory, which must stay valid for the duration of
        /// the call, as for the overlay's default style setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_CallSetStyle_M5873DzP8jb17o___sEO3KwType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonObject_CallSetStyle_M5873DzP8jb17o___sEO3Kw(IntPtr thiz, CesiumForUnity.CesiumVectorStyle* style, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // Dereferencing style copies the struct out of native memory, so SetStyle receives
                // its own value.
                objectFromHandle.SetStyle(*style);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

        /// <summary>
        /// Creates a GeoJSON object with its parameterless constructor and returns a handle to it,
        /// or IntPtr.Zero if construction throws.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_Construct_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonObject_Construct_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr* reinteropException)
        {
            try
            {
                var returnValue = new CesiumForUnity.CesiumGeoJsonObject();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// No try/catch here either, as for the feature's getter. A null object yields IntPtr.Zero.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonObject_Property_get_NativeImplementationType))]
        private static IntPtr CesiumForUnity_CesiumGeoJsonObject_Property_get_NativeImplementation(IntPtr thiz)
        {
            var objectFromHandle = (CesiumForUnity.CesiumGeoJsonObject)ObjectHandleUtility.GetObjectFromHandle(thiz);
            return (objectFromHandle == null) ? IntPtr.Zero : objectFromHandle.NativeImplementation.DangerousGetHandle();
        }

        /// <summary>
        /// Creates a polygon with its parameterless constructor; its rings are then read or
        /// replaced with the two callbacks below.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonPolygon_Construct_1B2M2Y8AsgTpgAmY7PhCfgType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonPolygon_Construct_1B2M2Y8AsgTpgAmY7PhCfg(IntPtr* reinteropException)
        {
            try
            {
                var returnValue = new CesiumForUnity.CesiumGeoJsonPolygon();
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// The rings come back as one handle to the managed array, as the line string's points do.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonPolygon_Property_get_ringsType))]
        private static unsafe IntPtr CesiumForUnity_CesiumGeoJsonPolygon_Property_get_rings(IntPtr thiz, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonPolygon)ObjectHandleUtility.GetObjectFromHandle(thiz);
                var returnValue = objectFromHandle.rings;
                return ObjectHandleUtility.CreateHandle(returnValue);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Replaces the polygon's rings as a whole with the array the value handle resolves to.
        /// </summary>
        [MonoPInvokeCallback(typeof(CesiumForUnity_CesiumGeoJsonPolygon_Property_set_ringsType))]
        private static unsafe void CesiumForUnity_CesiumGeoJsonPolygon_Property_set_rings(IntPtr thiz, IntPtr value, IntPtr* reinteropException)
        {
            try
            {
                var objectFromHandle = (CesiumForUnity.CesiumGeoJsonPolygon)ObjectHandleUtility.GetObjectFromHandle(thiz);
                // The handle must refer to an array of line strings, one per ring; any other type
                // makes the cast throw and leaves rings unchanged.
                objectFromHandle.rings = (CesiumForUnity.CesiumGeoJsonLineString[])ObjectHandleUtility.GetObjectFromHandle(value);
            }
            catch (Exception e)
            {
                *reinteropException = ObjectHandleUtility.CreateHandle(e);
            }
        }

    }
}
