// Stand-in for CesiumForUnity.CesiumGeoreference, CesiumGlobeAnchor and CesiumEllipsoid (Cesium plugin):
// the georeference keeps its origin (longitude, latitude, height on WGS84) and scale and maps Earth-centred
// Earth-fixed positions to Unity local space: x east, y up, z north, metres divided by scale.
using System;
using System.Runtime.InteropServices;
using Unity.Mathematics;
using UnityEngine;

namespace CesiumForUnity
{
    public enum CesiumGeoreferenceOriginAuthority
    {
        LongitudeLatitudeHeight
    }

    public enum CesiumGeoreferenceOriginPlacement
    {
        CartographicOrigin = 1
    }

    public class CesiumEllipsoid
    {
    }

    public class CesiumGeoreference : MonoBehaviour
    {
        private double _longitude;
        private double _latitude;
        private double _height;
        /// <summary>
        /// Scale stays 1.0 in this stub, since it has no setter, unlike the plugin, where it can be
        /// set.
        /// </summary>
        private double _scale = 1.0;

        public event Action changed;

        public CesiumGeoreferenceOriginAuthority originAuthority { get; set; }
        public CesiumGeoreferenceOriginPlacement originPlacement { get; set; } = CesiumGeoreferenceOriginPlacement.CartographicOrigin;
        public CesiumEllipsoid ellipsoid { get; set; } = new CesiumEllipsoid();
        public SafeHandle NativeImplementation { get; } = new NativeImplementationHandle();

        /// <summary>
        /// Longitude, latitude and height are read-only here and change only through
        /// SetOriginLongitudeLatitudeHeight, unlike the plugin, where each one can be set on its
        /// own.
        /// </summary>
        public double longitude
        {
            get { return _longitude; }
        }

        public double latitude
        {
            get { return _latitude; }
        }

        public double height
        {
            get { return _height; }
        }

        public double scale
        {
            get { return _scale; }
        }

        public double ecefX
        {
            get { return OriginEcef().x; }
        }

        public double ecefY
        {
            get { return OriginEcef().y; }
        }

        public double ecefZ
        {
            get { return OriginEcef().z; }
        }

        public double4x4 ecefToLocalMatrix
        {
            get
            {
                double lon = math.radians(_longitude);
                double lat = math.radians(_latitude);
                double3 east = new double3(-math.sin(lon), math.cos(lon), 0.0);
                double3 north = new double3(-math.sin(lat) * math.cos(lon), -math.sin(lat) * math.sin(lon), math.cos(lat));
                double3 up = new double3(math.cos(lat) * math.cos(lon), math.cos(lat) * math.sin(lon), math.sin(lat));
                double3 o = OriginEcef();
                double s = 1.0 / _scale;
                return new double4x4(
                    east.x * s, east.y * s, east.z * s, -math.dot(east, o) * s,
                    up.x * s, up.y * s, up.z * s, -math.dot(up, o) * s,
                    north.x * s, north.y * s, north.z * s, -math.dot(north, o) * s,
                    0.0, 0.0, 0.0, 1.0);
            }
        }

        public void SetOriginLongitudeLatitudeHeight(double longitude, double latitude, double height)
        {
            _longitude = longitude;
            _latitude = latitude;
            _height = height;
            originAuthority = CesiumGeoreferenceOriginAuthority.LongitudeLatitudeHeight;
            MoveOrigin();
        }

        // The stand-in computes the matrix on demand, so moving the origin only tells the listeners.
        public void MoveOrigin()
        {
            if (changed != null)
            {
                changed();
            }
        }

        public double3 TransformEarthCenteredEarthFixedPositionToUnity(double3 earthCenteredEarthFixed)
        {
            return math.mul(ecefToLocalMatrix, new double4(earthCenteredEarthFixed, 1.0)).xyz;
        }

        private double3 OriginEcef()
        {
            // The origin always uses these fixed WGS84 constants and never reads the ellipsoid
            // property, unlike the plugin, which uses the ellipsoid assigned to the georeference.
            const double a = 6378137.0;
            const double e2 = 0.0066943799901413165;
            double lon = math.radians(_longitude);
            double lat = math.radians(_latitude);
            double n = a / math.sqrt(1.0 - e2 * math.sin(lat) * math.sin(lat));
            return new double3(
                (n + _height) * math.cos(lat) * math.cos(lon),
                (n + _height) * math.cos(lat) * math.sin(lon),
                (n * (1.0 - e2) + _height) * math.sin(lat));
        }
    }

    public class CesiumGlobeAnchor : MonoBehaviour
    {
        public double3 longitudeLatitudeHeight { get; set; }
    }
}
