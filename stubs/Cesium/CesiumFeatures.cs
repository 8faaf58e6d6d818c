// Stand-in for the Cesium plugin's metadata classes (CesiumFeatureIdSet, CesiumFeatureIdTexture and its status,
// CesiumPrimitiveFeatures, CesiumFeature, CesiumMetadataValue, CesiumPropertyTable): the feature ID texture stores its
// settings and gives them back; the others are only named by the callbacks (array element types, GetComponent).
using System.Runtime.InteropServices;
using UnityEngine;

namespace CesiumForUnity
{
    public enum CesiumFeatureIdTextureStatus
    {
        Valid,
        ErrorInvalidTexture,
        ErrorInvalidTextureAccess
    }

    public class CesiumFeatureIdSet
    {
        public long featureCount { get; set; }
        public string label { get; set; } = "";
        public long nullFeatureId { get; set; } = -1;
        public long propertyTableIndex { get; set; } = -1;
    }

    public class CesiumFeatureIdTexture : CesiumFeatureIdSet
    {
        public CesiumFeatureIdTextureStatus status { get; set; }
        public SafeHandle NativeImplementation { get; } = new NativeImplementationHandle();
    }

    public class CesiumPrimitiveFeatures : MonoBehaviour
    {
    }

    public class CesiumFeature
    {
    }

    public class CesiumMetadataValue
    {
    }

    public class CesiumPropertyTable
    {
    }
}
