// Stand-in for the Cesium plugin's raster overlays (CesiumRasterOverlay, CesiumGeoJsonDocumentRasterOverlay,
// CesiumWebMapTileServiceRasterOverlay, CesiumUrlTemplateRasterOverlay with its HeaderEntry) and CesiumIonServer:
// components that store their settings and give them back; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

namespace CesiumForUnity
{
    public enum CesiumGeoJsonDocumentRasterOverlaySource
    {
        FromCesiumIon,
        FromUrl,
        FromDocument
    }

    public class CesiumIonServer
    {
    }

    public abstract class CesiumRasterOverlay : MonoBehaviour
    {
        public string materialKey { get; set; } = "Overlay0";
        public bool showCreditsOnScreen { get; set; }
        public float maximumScreenSpaceError { get; set; } = 2.0f;
        public int maximumTextureSize { get; set; } = 2048;
        public int maximumSimultaneousTileLoads { get; set; } = 20;
        public long subTileCacheBytes { get; set; } = 16 * 1024 * 1024;

        // There is no tileset to draw on here.
        public void AddToTileset()
        {
        }

        /// <summary>
        /// Does nothing in this stub, unlike the plugin, where it takes the overlay off its
        /// tileset.
        /// </summary>
        public void RemoveFromTileset()
        {
        }
    }

    public class CesiumGeoJsonDocumentRasterOverlay : CesiumRasterOverlay
    {
        public CesiumGeoJsonDocumentRasterOverlaySource source { get; set; }
        public long ionAssetID { get; set; }
        public string ionAccessToken { get; set; } = "";
        public CesiumIonServer ionServer { get; set; }
        public string url { get; set; } = "";
        public CesiumGeoJsonDocument document { get; set; }
        public CesiumVectorStyle defaultStyle { get; set; }
        public int mipLevels { get; set; }
        public SafeHandle NativeImplementation { get; } = new NativeImplementationHandle();
    }

    public class CesiumWebMapTileServiceRasterOverlay : CesiumRasterOverlay
    {
        public string style { get; set; } = "";
        public string tileMatrixSetID { get; set; } = "";
        public bool specifyTileMatrixSetLabels { get; set; }
        public string tileMatrixSetLabelPrefix { get; set; } = "";
        public List<string> tileMatrixSetLabels { get; set; } = new List<string>();
        public bool specifyTilingScheme { get; set; }
        public int rootTilesY { get; set; } = 1;
        public bool specifyZoomLevels { get; set; }
        public int tileWidth { get; set; } = 256;
        public int tileHeight { get; set; } = 256;
    }

    public class CesiumUrlTemplateRasterOverlay : CesiumRasterOverlay
    {
        [Serializable]
        public class HeaderEntry
        {
            public string Name;
            public string Value;
        }
    }
}
