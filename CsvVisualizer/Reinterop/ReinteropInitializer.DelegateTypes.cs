/*
 * Declares the delegate types that give the native signature of each entry point used when calls
 * pass between managed objects and native code: Cesium array, component, GeoJSON and georeference
 * bindings, the Reinterop helpers, and several System.Action variants. Every declaration carries
 * UnmanagedFunctionPointer with Cdecl, so a function pointer converted to or from one of these
 * delegates uses the C calling convention. Managed objects cross as IntPtr handles, bools as byte,
 * enums and primitives by value, and structs through pointers. Most signatures end with an IntPtr*
 * slot named reinteropException that the callee can write into. The class is partial, so these
 * private nested types are visible to every other part of ReinteropInitializer.
 */
using System;
using System.Runtime.InteropServices;

namespace Reinterop
{
    internal partial class ReinteropInitializer
    {
        /// <summary>
        /// Bindings for CesiumForUnity.Cesium3DTileset[]
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_Array10EgxpGTzCG1YTfWqwgLniw_Constructor_SizeType(int size);
        /// <summary>
        /// Item getter for the Cesium3DTileset array. It takes the array handle and a zero-based
        /// int index and returns the element as an IntPtr handle. For an array of length 3, the
        /// valid indexes are 0, 1 and 2. The trailing pointer gives the callee a writable IntPtr
        /// slot to report through, so nothing has to be thrown across the native boundary.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_Array10EgxpGTzCG1YTfWqwgLniw_Property_get_ItemType(IntPtr thiz, int index, IntPtr* reinteropException);
        /// <summary>
        /// Returns the element count as a 32-bit int, which is the bound for the index passed to
        /// the item getter and setter. Because it also has the exception slot, a failure is
        /// reported next to the return value rather than in place of it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_Array10EgxpGTzCG1YTfWqwgLniw_Property_get_LengthType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Stores an element handle at an index and returns nothing. Like the size constructor, and
        /// unlike the two getters, its signature has no reinteropException slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void CesiumForUnity_Array10EgxpGTzCG1YTfWqwgLniw_SetItemType(IntPtr thiz, int index, IntPtr value);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumFeatureIdSet[]
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_Array11g__zxvFq4T2Le_MrgpawSg_Constructor_SizeType(int size);
        /// <summary>
        /// Item getter for the CesiumFeatureIdSet array. It has the same shape as the tileset array
        /// getter: array handle, int index, element handle returned, and the exception slot last.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_Array11g__zxvFq4T2Le_MrgpawSg_Property_get_ItemType(IntPtr thiz, int index, IntPtr* reinteropException);
        /// <summary>
        /// Length of the CesiumFeatureIdSet array as an int. Valid indexes run from 0 to this value
        /// minus one.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_Array11g__zxvFq4T2Le_MrgpawSg_Property_get_LengthType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Writes an element handle into the CesiumFeatureIdSet array. It has no exception slot,
        /// matching the other array setters.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void CesiumForUnity_Array11g__zxvFq4T2Le_MrgpawSg_SetItemType(IntPtr thiz, int index, IntPtr value);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumFeature[]
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_Array18__EDS9mWrTPUCwv1MlTGhg_Constructor_SizeType(int size);
        /// <summary>
        /// Item getter for the CesiumFeature array. It returns the element at the given int index
        /// as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_Array18__EDS9mWrTPUCwv1MlTGhg_Property_get_ItemType(IntPtr thiz, int index, IntPtr* reinteropException);
        /// <summary>
        /// Length getter for the CesiumFeature array. The count is a 32-bit int, so an index never
        /// needs more than int range.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_Array18__EDS9mWrTPUCwv1MlTGhg_Property_get_LengthType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Element setter for the CesiumFeature array. It takes the array handle, the index and the
        /// new element handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void CesiumForUnity_Array18__EDS9mWrTPUCwv1MlTGhg_SetItemType(IntPtr thiz, int index, IntPtr value);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumGeoJsonPolygon[]
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_Array1Ea3u_FSu6I3JyOgXtuq8Lw_Constructor_SizeType(int size);
        /// <summary>
        /// Item getter for the CesiumGeoJsonPolygon array. Each element comes back as an IntPtr
        /// handle, not as a copied polygon.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_Array1Ea3u_FSu6I3JyOgXtuq8Lw_Property_get_ItemType(IntPtr thiz, int index, IntPtr* reinteropException);
        /// <summary>
        /// Length getter for the CesiumGeoJsonPolygon array. For example, a result of 0 leaves no
        /// valid index for the getter or setter.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_Array1Ea3u_FSu6I3JyOgXtuq8Lw_Property_get_LengthType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Element setter for the CesiumGeoJsonPolygon array. It has no exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void CesiumForUnity_Array1Ea3u_FSu6I3JyOgXtuq8Lw_SetItemType(IntPtr thiz, int index, IntPtr value);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumGeoJsonFeature[]
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_Constructor_SizeType(int size);
        /// <summary>
        /// Item getter for the CesiumGeoJsonFeature array. It uses a handle in, an int index and a
        /// handle out.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_Property_get_ItemType(IntPtr thiz, int index, IntPtr* reinteropException);
        /// <summary>
        /// Length getter for the CesiumGeoJsonFeature array, returned as an int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_Property_get_LengthType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Element setter for the CesiumGeoJsonFeature array. The value is passed as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_SetItemType(IntPtr thiz, int index, IntPtr value);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumMetadataValue[]
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_Array1ZGDJSmHIWkpdZUA2__x4YSg_Constructor_SizeType(int size);
        /// <summary>
        /// Item getter for the CesiumMetadataValue array. Even though the element type is a
        /// value-like name, the element still crosses as an IntPtr handle here.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_Array1ZGDJSmHIWkpdZUA2__x4YSg_Property_get_ItemType(IntPtr thiz, int index, IntPtr* reinteropException);
        /// <summary>
        /// Length getter for the CesiumMetadataValue array, returned as an int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_Array1ZGDJSmHIWkpdZUA2__x4YSg_Property_get_LengthType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Element setter for the CesiumMetadataValue array. The element is passed as an IntPtr
        /// handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void CesiumForUnity_Array1ZGDJSmHIWkpdZUA2__x4YSg_SetItemType(IntPtr thiz, int index, IntPtr value);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumGeoJsonObject[]
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_Array1jzgre4y____z2XRrpcqkdPCQ_Constructor_SizeType(int size);
        /// <summary>
        /// Item getter for the CesiumGeoJsonObject array. It returns the element handle at the
        /// given zero-based index.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_Array1jzgre4y____z2XRrpcqkdPCQ_Property_get_ItemType(IntPtr thiz, int index, IntPtr* reinteropException);
        /// <summary>
        /// Length getter for the CesiumGeoJsonObject array.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_Array1jzgre4y____z2XRrpcqkdPCQ_Property_get_LengthType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Element setter for the CesiumGeoJsonObject array. It has no exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void CesiumForUnity_Array1jzgre4y____z2XRrpcqkdPCQ_SetItemType(IntPtr thiz, int index, IntPtr value);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumPropertyTable[]
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_Array1kNiDVzSGuzF8qqiZrHNiBQ_Constructor_SizeType(int size);
        /// <summary>
        /// Item getter for the CesiumPropertyTable array. It has the same shape as the other array
        /// item getters.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_Array1kNiDVzSGuzF8qqiZrHNiBQ_Property_get_ItemType(IntPtr thiz, int index, IntPtr* reinteropException);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumGeoJsonLineString[]
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_Constructor_SizeType(int size);
        /// <summary>
        /// Item getter for the CesiumGeoJsonLineString array. It returns the element as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_Property_get_ItemType(IntPtr thiz, int index, IntPtr* reinteropException);
        /// <summary>
        /// Length getter for the CesiumGeoJsonLineString array, returned as an int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_Property_get_LengthType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Element setter for the CesiumGeoJsonLineString array. It takes an index and an element
        /// handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_SetItemType(IntPtr thiz, int index, IntPtr value);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumGlobeAnchor[]
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_Array1z_rdtaHehbYFGG7_o6BG8A_Constructor_SizeType(int size);
        /// <summary>
        /// Item getter for the CesiumGlobeAnchor array. It returns the element handle at the given
        /// int index.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_Array1z_rdtaHehbYFGG7_o6BG8A_Property_get_ItemType(IntPtr thiz, int index, IntPtr* reinteropException);
        /// <summary>
        /// Length getter for the CesiumGlobeAnchor array.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_Array1z_rdtaHehbYFGG7_o6BG8A_Property_get_LengthType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Element setter for the CesiumGlobeAnchor array. It has no exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void CesiumForUnity_Array1z_rdtaHehbYFGG7_o6BG8A_SetItemType(IntPtr thiz, int index, IntPtr value);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumFeatureIdTexture
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumFeatureIdTexture_Construct_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr* reinteropException);
        /// <summary>
        /// Takes only the instance handle and returns an IntPtr. Like every NativeImplementation
        /// getter here, it has no reinteropException slot, so it reports no failure back to the
        /// caller.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_CesiumFeatureIdTexture_Property_get_NativeImplementationType(IntPtr thiz);
        /// <summary>
        /// featureCount crosses as a long, so both sides must treat the count as a 64-bit signed
        /// integer. A 32-bit reader on either side would misread it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate long CesiumForUnity_CesiumFeatureIdTexture_Property_get_featureCountType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// The setter mirrors the getter: it passes the same 64-bit long value, keeps the exception
        /// slot and returns void.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumFeatureIdTexture_Property_set_featureCountType(IntPtr thiz, long value, IntPtr* reinteropException);
        /// <summary>
        /// The label crosses as an IntPtr handle, not as a marshaled string, so no string
        /// conversion takes place at the boundary.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumFeatureIdTexture_Property_get_labelType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Sets the label using a handle of the same kind the getter returns.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumFeatureIdTexture_Property_set_labelType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);
        /// <summary>
        /// nullFeatureId is read as a 64-bit long, the same width as featureCount.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate long CesiumForUnity_CesiumFeatureIdTexture_Property_get_nullFeatureIdType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Writes nullFeatureId as a 64-bit long.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumFeatureIdTexture_Property_set_nullFeatureIdType(IntPtr thiz, long value, IntPtr* reinteropException);
        /// <summary>
        /// propertyTableIndex is read as a long, not an int, so its range is the 64-bit signed
        /// range.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate long CesiumForUnity_CesiumFeatureIdTexture_Property_get_propertyTableIndexType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Writes propertyTableIndex as a 64-bit long.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumFeatureIdTexture_Property_set_propertyTableIndexType(IntPtr thiz, long value, IntPtr* reinteropException);
        /// <summary>
        /// The status enum is returned by value and crosses as its underlying integer. Native code
        /// must therefore use the same underlying type and member values.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate CesiumForUnity.CesiumFeatureIdTextureStatus CesiumForUnity_CesiumFeatureIdTexture_Property_get_statusType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Passes the status enum by value. A value outside the declared members still crosses as a
        /// plain integer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumFeatureIdTexture_Property_set_statusType(IntPtr thiz, CesiumForUnity.CesiumFeatureIdTextureStatus value, IntPtr* reinteropException);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumGeoJsonDocumentRasterOverlay
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallAddToTileset_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// GetComponent takes no type argument, only the instance handle, so the component type is
        /// fixed by this binding. The component comes back as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallGetComponent_rQkkHgP4S0DBS3JoaG7KAwType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the Unity instance ID as a 32-bit int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallGetInstanceID_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Removal from the tileset takes only the instance and the exception slot and returns
        /// nothing, the same shape as the add call declared just above it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallRemoveFromTileset_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Starts a coroutine from a routine handle and returns the handle of the started
        /// coroutine.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_CallStartCoroutine_ZFMblNea9_yxHzcTccrQTwType(IntPtr thiz, IntPtr routine, IntPtr* reinteropException);
        /// <summary>
        /// Equality is static, so the operands x and y are both handles and there is no instance
        /// argument. The bool result crosses as a byte instead of the default 4-byte marshaled
        /// bool.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Callop_Equality_5bi2N6jTkaYVhpHPRxL2WgType(IntPtr x, IntPtr y, IntPtr* reinteropException);
        /// <summary>
        /// Inequality has the same signature as equality, but it still needs its own delegate type
        /// because each type in the class needs a distinct name.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Callop_Inequality_5bi2N6jTkaYVhpHPRxL2WgType(IntPtr x, IntPtr y, IntPtr* reinteropException);
        /// <summary>
        /// NativeImplementation getter for the overlay. It takes the instance handle and has no
        /// exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_NativeImplementationType(IntPtr thiz);
        /// <summary>
        /// Returns void and writes a CesiumVectorStyle struct into pReturnValue instead. The caller
        /// must supply memory large enough for a whole CesiumVectorStyle before the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_defaultStyleType(IntPtr thiz, CesiumForUnity.CesiumVectorStyle* pReturnValue, IntPtr* reinteropException);
        /// <summary>
        /// Passes the new style by address, so the caller's struct must stay valid at least until
        /// the call returns.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_defaultStyleType(IntPtr thiz, CesiumForUnity.CesiumVectorStyle* value, IntPtr* reinteropException);
        /// <summary>
        /// Returns the assigned GeoJSON document as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_documentType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Assigns the document by handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_documentType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);
        /// <summary>
        /// enabled is returned as a byte, not a bool, so the caller maps it to true or false
        /// itself.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_enabledType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Sets enabled from a byte. A value of 0 and a value of 1 are the two forms a bool maps
        /// to.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_enabledType(IntPtr thiz, byte value, IntPtr* reinteropException);
        /// <summary>
        /// Returns the owning GameObject as a handle. Only a getter is declared.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_gameObjectType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns UnityEngine.HideFlags by value as its underlying integer, so a combination of
        /// flags crosses as a single number.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate UnityEngine.HideFlags CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_hideFlagsType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Writes HideFlags by value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_hideFlagsType(IntPtr thiz, UnityEngine.HideFlags value, IntPtr* reinteropException);
        /// <summary>
        /// The ion access token comes back as a handle, not as marshaled text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_ionAccessTokenType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Sets the ion access token through a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_ionAccessTokenType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);
        /// <summary>
        /// ionAssetID is a 64-bit long.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate long CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_ionAssetIDType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Writes ionAssetID as a long.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_ionAssetIDType(IntPtr thiz, long value, IntPtr* reinteropException);
        /// <summary>
        /// Returns the ion server object as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_ionServerType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Assigns the ion server by handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_ionServerType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);
        /// <summary>
        /// materialKey is returned as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_materialKeyType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Sets materialKey by handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_materialKeyType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);
        /// <summary>
        /// maximumScreenSpaceError is a 32-bit float. A native side that reads a double here would
        /// get the wrong value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate float CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_maximumScreenSpaceErrorType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Writes maximumScreenSpaceError as a float.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_maximumScreenSpaceErrorType(IntPtr thiz, float value, IntPtr* reinteropException);
        /// <summary>
        /// maximumSimultaneousTileLoads is an int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_maximumSimultaneousTileLoadsType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Writes maximumSimultaneousTileLoads as an int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_maximumSimultaneousTileLoadsType(IntPtr thiz, int value, IntPtr* reinteropException);
        /// <summary>
        /// maximumTextureSize is an int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_maximumTextureSizeType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Writes maximumTextureSize as an int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_maximumTextureSizeType(IntPtr thiz, int value, IntPtr* reinteropException);
        /// <summary>
        /// mipLevels is an int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_mipLevelsType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Writes mipLevels as an int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_mipLevelsType(IntPtr thiz, int value, IntPtr* reinteropException);
        /// <summary>
        /// The Unity object name is returned as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_nameType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Sets the name through a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_nameType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);
        /// <summary>
        /// showCreditsOnScreen crosses as a byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_showCreditsOnScreenType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Writes showCreditsOnScreen as a byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_showCreditsOnScreenType(IntPtr thiz, byte value, IntPtr* reinteropException);
        /// <summary>
        /// The source enum is returned by value as its underlying integer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate CesiumForUnity.CesiumGeoJsonDocumentRasterOverlaySource CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_sourceType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Sets the source enum by value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_sourceType(IntPtr thiz, CesiumForUnity.CesiumGeoJsonDocumentRasterOverlaySource value, IntPtr* reinteropException);
        /// <summary>
        /// subTileCacheBytes is a long so that large budgets fit. For example, 4 GiB is
        /// 4,294,967,296, which exceeds int.MaxValue (2,147,483,647) but fits easily in 64 bits.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate long CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_subTileCacheBytesType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Writes subTileCacheBytes as a 64-bit long.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_subTileCacheBytesType(IntPtr thiz, long value, IntPtr* reinteropException);
        /// <summary>
        /// Returns the Transform as a handle. Only a getter is declared.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_transformType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// The url is returned as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_get_urlType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Sets the url by handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_Property_set_urlType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumGeoJsonDocument
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonDocument_CallGetRootObject_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// The validity check takes only the document handle and returns a byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte CesiumForUnity_CesiumGeoJsonDocument_CallIsValid_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Takes the document handle plus the GeoJSON text as a handle and returns a byte outcome.
        /// Failure details can also arrive through the exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte CesiumForUnity_CesiumGeoJsonDocument_CallParseInternal___Vqb642IqFu5Ewkpazb09gType(IntPtr thiz, IntPtr geoJsonString, IntPtr* reinteropException);
        /// <summary>
        /// Construction takes no arguments, only the exception slot, and returns the new object's
        /// handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonDocument_Construct_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr* reinteropException);
        /// <summary>
        /// NativeImplementation getter for the document. It has no exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_CesiumGeoJsonDocument_Property_get_NativeImplementationType(IntPtr thiz);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumGeoJsonFeature
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonFeature_CallGetGeometry_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the feature ID as a 64-bit long.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate long CesiumForUnity_CesiumGeoJsonFeature_CallGetIdAsInteger_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the feature ID as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonFeature_CallGetIdAsString_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the ID kind as a CesiumGeoJsonFeatureIdType enum, passed by value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate CesiumForUnity.CesiumGeoJsonFeatureIdType CesiumForUnity_CesiumGeoJsonFeature_CallGetIdType_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Looks up a property by a name handle and returns the result as a double.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate double CesiumForUnity_CesiumGeoJsonFeature_CallGetNumericProperty_MQ_NmmSVZudZNQqU8P2zAQType(IntPtr thiz, IntPtr propertyName, IntPtr* reinteropException);
        /// <summary>
        /// Returns all of the feature's properties as a single handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonFeature_CallGetPropertiesAsJson_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Looks up a property by name and returns the result as a handle, not as a double.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonFeature_CallGetStringProperty_MQ_NmmSVZudZNQqU8P2zAQType(IntPtr thiz, IntPtr propertyName, IntPtr* reinteropException);
        /// <summary>
        /// The property-existence check takes a name handle and returns a byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte CesiumForUnity_CesiumGeoJsonFeature_CallHasProperty_MQ_NmmSVZudZNQqU8P2zAQType(IntPtr thiz, IntPtr propertyName, IntPtr* reinteropException);
        /// <summary>
        /// Constructs a feature with no arguments and returns its handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonFeature_Construct_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr* reinteropException);
        /// <summary>
        /// NativeImplementation getter for the feature. It has no exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_CesiumGeoJsonFeature_Property_get_NativeImplementationType(IntPtr thiz);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumGeoJsonLineString
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonLineString_Construct_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr* reinteropException);
        /// <summary>
        /// Returns the line string's points as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonLineString_Property_get_pointsType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Replaces the points with a handle of the same kind the getter returns.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonLineString_Property_set_pointsType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumGeoJsonObject
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonObject_CallClearStyle_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the object viewed as a feature collection, as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsFeatureCollection_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the object viewed as a feature, as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsFeature_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the geometry collection view as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsGeometryCollection_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the line string view as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsLineString_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the multi-line-string view as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsMultiLineString_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the multi-point view as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsMultiPoint_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the multi-polygon view as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsMultiPolygon_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// A point is a struct, so nothing is returned. Instead the callee writes a
        /// Unity.Mathematics.double3 into pReturnValue, which is three doubles (24 bytes) of
        /// caller-provided memory.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsPoint_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, Unity.Mathematics.double3* pReturnValue, IntPtr* reinteropException);
        /// <summary>
        /// Returns the polygon view as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsPolygon_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the object's type as a CesiumGeoJsonObjectType enum, passed by value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate CesiumForUnity.CesiumGeoJsonObjectType CesiumForUnity_CesiumGeoJsonObject_CallGetObjectType_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Writes the object's CesiumVectorStyle into caller memory through pReturnValue, the same
        /// pattern as the overlay's defaultStyle getter.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonObject_CallGetStyle_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, CesiumForUnity.CesiumVectorStyle* pReturnValue, IntPtr* reinteropException);
        /// <summary>
        /// Reports whether a style is present, as a byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte CesiumForUnity_CesiumGeoJsonObject_CallHasStyle_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Validity check that returns a byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte CesiumForUnity_CesiumGeoJsonObject_CallIsValid_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Passes the style struct by address. The pointer has to stay valid until the call
        /// returns.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonObject_CallSetStyle_M5873DzP8jb17o___sEO3KwType(IntPtr thiz, CesiumForUnity.CesiumVectorStyle* style, IntPtr* reinteropException);
        /// <summary>
        /// Constructs an object with no arguments and returns its handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonObject_Construct_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr* reinteropException);
        /// <summary>
        /// NativeImplementation getter for the object. It has no exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_CesiumGeoJsonObject_Property_get_NativeImplementationType(IntPtr thiz);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumGeoJsonPolygon
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonPolygon_Construct_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr* reinteropException);
        /// <summary>
        /// Returns the polygon rings as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoJsonPolygon_Property_get_ringsType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Replaces the rings by handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoJsonPolygon_Property_set_ringsType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumGeoreference
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoreference_CallGetComponent_rQkkHgP4S0DBS3JoaG7KAwType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the georeference's Unity instance ID as an int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int CesiumForUnity_CesiumGeoreference_CallGetInstanceID_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Moving the origin takes only the instance and the exception slot and returns nothing.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoreference_CallMoveOrigin_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Starts a coroutine from a routine handle and returns its handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoreference_CallStartCoroutine_ZFMblNea9_yxHzcTccrQTwType(IntPtr thiz, IntPtr routine, IntPtr* reinteropException);
        /// <summary>
        /// Adds a handler to the changed event. The handler is passed as an IntPtr value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoreference_Calladd_changed_lHaT5LN6vSYwmLLE2__7bOwType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);
        /// <summary>
        /// Static equality on two handles, x and y, with a byte result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte CesiumForUnity_CesiumGeoreference_Callop_Equality_5bi2N6jTkaYVhpHPRxL2WgType(IntPtr x, IntPtr y, IntPtr* reinteropException);
        /// <summary>
        /// Static inequality with the same signature as equality.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte CesiumForUnity_CesiumGeoreference_Callop_Inequality_5bi2N6jTkaYVhpHPRxL2WgType(IntPtr x, IntPtr y, IntPtr* reinteropException);
        /// <summary>
        /// Removes a changed handler that is passed as a handle, the same form the add call takes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoreference_Callremove_changed_lHaT5LN6vSYwmLLE2__7bOwType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);
        /// <summary>
        /// NativeImplementation getter for the georeference. It has no exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_CesiumGeoreference_Property_get_NativeImplementationType(IntPtr thiz);
        /// <summary>
        /// Writes a Unity.Mathematics.double4x4 through pReturnValue. That is sixteen doubles, or
        /// 128 bytes, so the caller's buffer must be at least that large.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumGeoreference_Property_get_ecefToLocalMatrixType(IntPtr thiz, Unity.Mathematics.double4x4* pReturnValue, IntPtr* reinteropException);
        /// <summary>
        /// The X coordinate comes back as a double by value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate double CesiumForUnity_CesiumGeoreference_Property_get_ecefXType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// The Y coordinate comes back as a double.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate double CesiumForUnity_CesiumGeoreference_Property_get_ecefYType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// The Z coordinate comes back as a double.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate double CesiumForUnity_CesiumGeoreference_Property_get_ecefZType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the ellipsoid as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoreference_Property_get_ellipsoidType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// enabled is read as a byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte CesiumForUnity_CesiumGeoreference_Property_get_enabledType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Returns the GameObject as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoreference_Property_get_gameObjectType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// height is returned as a double.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate double CesiumForUnity_CesiumGeoreference_Property_get_heightType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// HideFlags is returned by value as an integer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate UnityEngine.HideFlags CesiumForUnity_CesiumGeoreference_Property_get_hideFlagsType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// latitude is returned as a double.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate double CesiumForUnity_CesiumGeoreference_Property_get_latitudeType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// longitude is returned as a double.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate double CesiumForUnity_CesiumGeoreference_Property_get_longitudeType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// The name is returned as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoreference_Property_get_nameType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// originAuthority is returned as an enum by value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate CesiumForUnity.CesiumGeoreferenceOriginAuthority CesiumForUnity_CesiumGeoreference_Property_get_originAuthorityType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// originPlacement is returned as an enum by value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate CesiumForUnity.CesiumGeoreferenceOriginPlacement CesiumForUnity_CesiumGeoreference_Property_get_originPlacementType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// scale is returned as a double.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate double CesiumForUnity_CesiumGeoreference_Property_get_scaleType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// The Transform is returned as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_CesiumGeoreference_Property_get_transformType(IntPtr thiz, IntPtr* reinteropException);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumWebMapTileServiceRasterOverlay
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_rootTilesYType(IntPtr thiz, int value, IntPtr* reinteropException);
        /// <summary>
        /// Sets showCreditsOnScreen on the tile-service overlay from a byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_showCreditsOnScreenType(IntPtr thiz, byte value, IntPtr* reinteropException);
        /// <summary>
        /// Sets specifyTileMatrixSetLabels from a byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_specifyTileMatrixSetLabelsType(IntPtr thiz, byte value, IntPtr* reinteropException);
        /// <summary>
        /// Sets specifyTilingScheme from a byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_specifyTilingSchemeType(IntPtr thiz, byte value, IntPtr* reinteropException);
        /// <summary>
        /// Sets specifyZoomLevels from a byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_specifyZoomLevelsType(IntPtr thiz, byte value, IntPtr* reinteropException);
        /// <summary>
        /// Sets the style from a handle. The style here is a handle, unlike the CesiumVectorStyle
        /// struct pointers used above.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_styleType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);
        /// <summary>
        /// Sets subTileCacheBytes as a 64-bit long, the same width as on the GeoJSON overlay.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_subTileCacheBytesType(IntPtr thiz, long value, IntPtr* reinteropException);
        /// <summary>
        /// Sets tileHeight as an int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileHeightType(IntPtr thiz, int value, IntPtr* reinteropException);
        /// <summary>
        /// Sets tileMatrixSetID through a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileMatrixSetIDType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);
        /// <summary>
        /// Sets the label prefix through a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileMatrixSetLabelPrefixType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);
        /// <summary>
        /// Sets the labels collection through a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileMatrixSetLabelsType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);
        /// <summary>
        /// Sets tileWidth as an int, paired with tileHeight.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileWidthType(IntPtr thiz, int value, IntPtr* reinteropException);

        /// <summary>
        /// Bindings for CesiumForUnity.CesiumUrlTemplateRasterOverlay.HeaderEntry
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_HeaderEntry_Field_get_NameType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// These are field accessors, not property accessors. The Name field is written through the
        /// entry handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_HeaderEntry_Field_set_NameType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);
        /// <summary>
        /// Reads the Value field of the entry as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_HeaderEntry_Field_get_ValueType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Writes the Value field from a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_HeaderEntry_Field_set_ValueType(IntPtr thiz, IntPtr value, IntPtr* reinteropException);

        /// <summary>
        /// Bindings for CesiumForUnity.Helpers
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_Helpers_CallToString__8pn__Nas4aiRxhf1NkpeKgType(UnityEngine.RuntimePlatform value, IntPtr* reinteropException);

        /// <summary>
        /// Bindings for CesiumForUnity.NativeCoroutine
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_NativeCoroutine_CallGetEnumerator_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Constructs the coroutine from a callback handle and returns the new object's handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_NativeCoroutine_Construct_cIsazMJakk__Bsh3eD72HgQType(IntPtr callback, IntPtr* reinteropException);

        /// <summary>
        /// Bindings for CesiumForUnity.NativeDownloadHandler
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_NativeDownloadHandler_CallDispose_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Constructs the download handler with no arguments and returns its handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_NativeDownloadHandler_Construct_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr* reinteropException);
        /// <summary>
        /// NativeImplementation getter for the download handler. It has no exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_NativeDownloadHandler_Property_get_NativeImplementationType(IntPtr thiz);

        /// <summary>
        /// Bindings for CesiumForUnity.TestGltfModel
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr CesiumForUnity_TestGltfModel_Construct_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr* reinteropException);
        /// <summary>
        /// NativeImplementation getter for the test model. It has no exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr CesiumForUnity_TestGltfModel_Property_get_NativeImplementationType(IntPtr thiz);

        /// <summary>
        /// Bindings for CesiumForUnity.TestReinterop
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void CesiumForUnity_TestReinterop_CallThrowAnException_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr* reinteropException);

        /// <summary>
        /// Bindings for Reinterop.ObjectHandleUtility
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr Reinterop_ObjectHandleUtility_CallCopyHandle_Lk0gUmdC13dRVZ_MAT71egType(IntPtr handle, IntPtr* reinteropException);
        /// <summary>
        /// Turns an object, passed as IntPtr o, into a handle. It is the counterpart of the copy
        /// and free calls around it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr Reinterop_ObjectHandleUtility_CallCreateHandle_vjOnn8y5DjvqKs3467vAJQType(IntPtr o, IntPtr* reinteropException);
        /// <summary>
        /// Frees a handle and returns nothing. It takes a handle in the same form that the create
        /// and copy calls return.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void Reinterop_ObjectHandleUtility_CallFreeHandle_Lk0gUmdC13dRVZ_MAT71egType(IntPtr handle, IntPtr* reinteropException);
        /// <summary>
        /// Takes no instance or handle, only the exception slot, and returns a byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte Reinterop_ObjectHandleUtility_CallIsAppDomainFinalizingForUnload_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr* reinteropException);

        /// <summary>
        /// Bindings for Reinterop.ReinteropException
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr Reinterop_ReinteropException_Construct_XwA9a8yCTL1RNh1m2OT3bAType(IntPtr message, IntPtr* reinteropException);
        /// <summary>
        /// Returns the exception message as a handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate IntPtr Reinterop_ReinteropException_Property_get_MessageType(IntPtr thiz, IntPtr* reinteropException);

        /// <summary>
        /// Bindings for System.Action&lt;UnityEngine.AsyncOperation&gt;
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void System_ActionA2lFbwI_1jdffaYu1u_OZg_CallInvoke_GZtSECpzDV__dvLP8ujKEdAType(IntPtr thiz, IntPtr obj, IntPtr* reinteropException);
        /// <summary>
        /// Static equality for Action&lt;AsyncOperation&gt; on two delegate handles, d1 and d2,
        /// with a byte result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte System_ActionA2lFbwI_1jdffaYu1u_OZg_Callop_Equality__iYzpyUo7S__gDd8L5jFzrgType(IntPtr d1, IntPtr d2, IntPtr* reinteropException);
        /// <summary>
        /// Second equality type with an identical signature. The different suffix keeps the two
        /// type names distinct.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte System_ActionA2lFbwI_1jdffaYu1u_OZg_Callop_Equality_a0RmOPC1vpOfulhhfnafBAType(IntPtr d1, IntPtr d2, IntPtr* reinteropException);
        /// <summary>
        /// Static inequality on two delegate handles, with a byte result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte System_ActionA2lFbwI_1jdffaYu1u_OZg_Callop_Inequality__iYzpyUo7S__gDd8L5jFzrgType(IntPtr d1, IntPtr d2, IntPtr* reinteropException);
        /// <summary>
        /// Second inequality type with the same signature as the first.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte System_ActionA2lFbwI_1jdffaYu1u_OZg_Callop_Inequality_a0RmOPC1vpOfulhhfnafBAType(IntPtr d1, IntPtr d2, IntPtr* reinteropException);
        /// <summary>
        /// Combines the rhs delegate into thiz and returns the combined delegate as a new handle.
        /// It has no exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr System_ActionA2lFbwI_1jdffaYu1u_OZg_CombineDelegatesType(IntPtr thiz, IntPtr rhs);
        /// <summary>
        /// Wraps a native callbackFunction pointer as a delegate and returns its handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr System_ActionA2lFbwI_1jdffaYu1u_OZg_CreateDelegateType(IntPtr callbackFunction);
        /// <summary>
        /// Releases the delegate handle. It has no return value and no exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void System_ActionA2lFbwI_1jdffaYu1u_OZg_DisposeDelegateType(IntPtr thiz);
        /// <summary>
        /// Removes rhs from thiz and returns the resulting handle, the inverse of combine.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr System_ActionA2lFbwI_1jdffaYu1u_OZg_RemoveDelegateType(IntPtr thiz, IntPtr rhs);

        /// <summary>
        /// Bindings for System.Action
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void System_Action_CallInvoke_1B2M2Y8AsgTpgAmY7PhCfgType(IntPtr thiz, IntPtr* reinteropException);
        /// <summary>
        /// Invokes a parameterless Action through its handle. Only the exception slot accompanies
        /// it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte System_Action_Callop_Equality__iYzpyUo7S__gDd8L5jFzrgType(IntPtr d1, IntPtr d2, IntPtr* reinteropException);
        /// <summary>
        /// Equality for Action on two delegate handles, with a byte result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte System_Action_Callop_Equality_a0RmOPC1vpOfulhhfnafBAType(IntPtr d1, IntPtr d2, IntPtr* reinteropException);
        /// <summary>
        /// Second equality type with the same signature and a different name suffix.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte System_Action_Callop_Inequality__iYzpyUo7S__gDd8L5jFzrgType(IntPtr d1, IntPtr d2, IntPtr* reinteropException);
        /// <summary>
        /// Inequality for Action on two delegate handles.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte System_Action_Callop_Inequality_a0RmOPC1vpOfulhhfnafBAType(IntPtr d1, IntPtr d2, IntPtr* reinteropException);
        /// <summary>
        /// Second inequality type for Action.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr System_Action_CombineDelegatesType(IntPtr thiz, IntPtr rhs);
        /// <summary>
        /// Combines two Action handles into a new handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr System_Action_CreateDelegateType(IntPtr callbackFunction);
        /// <summary>
        /// Creates an Action from a native callback function pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void System_Action_DisposeDelegateType(IntPtr thiz);
        /// <summary>
        /// Disposes an Action handle without returning anything.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr System_Action_RemoveDelegateType(IntPtr thiz, IntPtr rhs);

        /// <summary>
        /// Bindings for System.Action&lt;CesiumForUnity.CesiumGeoJsonDocument&gt;
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void System_ActiontNi2k19__KqyBGbofpB9OHg_CallInvoke_CeSyghvKou2Md_KVHN__BzAType(IntPtr thiz, IntPtr obj, IntPtr* reinteropException);
        /// <summary>
        /// Invokes Action&lt;CesiumGeoJsonDocument&gt; and passes the document handle as obj.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte System_ActiontNi2k19__KqyBGbofpB9OHg_Callop_Equality__iYzpyUo7S__gDd8L5jFzrgType(IntPtr d1, IntPtr d2, IntPtr* reinteropException);
        /// <summary>
        /// Equality on two Action&lt;CesiumGeoJsonDocument&gt; handles, with a byte result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte System_ActiontNi2k19__KqyBGbofpB9OHg_Callop_Equality_a0RmOPC1vpOfulhhfnafBAType(IntPtr d1, IntPtr d2, IntPtr* reinteropException);
        /// <summary>
        /// Second equality type with an identical signature.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte System_ActiontNi2k19__KqyBGbofpB9OHg_Callop_Inequality__iYzpyUo7S__gDd8L5jFzrgType(IntPtr d1, IntPtr d2, IntPtr* reinteropException);
        /// <summary>
        /// Inequality on two delegate handles.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate byte System_ActiontNi2k19__KqyBGbofpB9OHg_Callop_Inequality_a0RmOPC1vpOfulhhfnafBAType(IntPtr d1, IntPtr d2, IntPtr* reinteropException);
        /// <summary>
        /// Second inequality type with an identical signature.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr System_ActiontNi2k19__KqyBGbofpB9OHg_CombineDelegatesType(IntPtr thiz, IntPtr rhs);
        /// <summary>
        /// Combines rhs into thiz and returns the new handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr System_ActiontNi2k19__KqyBGbofpB9OHg_CreateDelegateType(IntPtr callbackFunction);
        /// <summary>
        /// Creates the delegate from a native callback pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void System_ActiontNi2k19__KqyBGbofpB9OHg_DisposeDelegateType(IntPtr thiz);
        /// <summary>
        /// Disposes the delegate handle. It has no exception slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr System_ActiontNi2k19__KqyBGbofpB9OHg_RemoveDelegateType(IntPtr thiz, IntPtr rhs);

        /// <summary>
        /// Bindings for System.Array
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate int System_Array_Property_get_LengthType(IntPtr thiz, IntPtr* reinteropException);
    }
}
