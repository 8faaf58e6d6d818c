// Stand-in for CesiumForUnity.Cesium3DTileset (Cesium plugin) over a flat terrain: the ground lies at one ellipsoid
// height (terrainHeightM, set by the host). SampleHeightMostDetailed answers that height, and the tileset gives
// raycasts a ground collider at the Unity y of that height under its georeference.
using System.Threading.Tasks;
using Unity.Mathematics;
using UnityEngine;

namespace CesiumForUnity
{
    public class CesiumSampleHeightResult
    {
        public double3[] longitudeLatitudeHeightPositions { get; set; }

        public bool[] sampleSuccess { get; set; }
    }

    public class Cesium3DTileset : MonoBehaviour
    {
        public double terrainHeightM { get; set; }

        private void Awake()
        {
            if (GetComponent<TilesetGroundCollider>() == null)
            {
                gameObject.AddComponent<TilesetGroundCollider>();
            }
        }

        public Task<CesiumSampleHeightResult> SampleHeightMostDetailed(params double3[] longitudeLatitudeHeightPositions)
        {
            var positions = new double3[longitudeLatitudeHeightPositions.Length];
            var success = new bool[positions.Length];
            for (int i = 0; i < positions.Length; i++)
            {
                positions[i] = new double3(longitudeLatitudeHeightPositions[i].x, longitudeLatitudeHeightPositions[i].y, terrainHeightM);
                success[i] = true;
            }

            return Task.FromResult(new CesiumSampleHeightResult { longitudeLatitudeHeightPositions = positions, sampleSuccess = success });
        }
    }

    internal sealed class TilesetGroundCollider : Collider
    {
        internal override bool Hit(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            Cesium3DTileset tileset = GetComponent<Cesium3DTileset>();
            CesiumGeoreference georeference = GetComponentInParent<CesiumGeoreference>();
            double originHeight = georeference != null ? georeference.height : 0.0;
            double scale = georeference != null ? georeference.scale : 1.0;
            float groundY = (float)((tileset.terrainHeightM - originHeight) / scale);
            normal = Vector3.up;
            distance = Mathf.Abs(direction.y) < 1e-9f ? -1f : (groundY - origin.y) / direction.y;
            return distance >= 0f;
        }
    }
}
