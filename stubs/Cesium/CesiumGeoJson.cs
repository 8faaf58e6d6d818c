// Stand-in for the Cesium plugin's GeoJSON classes (CesiumGeoJsonDocument, CesiumGeoJsonObject, CesiumGeoJsonFeature,
// CesiumGeoJsonLineString, CesiumGeoJsonPolygon, their enums and CesiumVectorStyle): the document parses its text with
// System.Text.Json and the objects answer from the parsed elements. Positions are double3 (longitude, latitude, height).
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.Json;
using Unity.Mathematics;

namespace CesiumForUnity
{
    public enum CesiumGeoJsonObjectType
    {
        Point,
        MultiPoint,
        LineString,
        MultiLineString,
        Polygon,
        MultiPolygon,
        GeometryCollection,
        Feature,
        FeatureCollection
    }

    public enum CesiumGeoJsonFeatureIdType
    {
        None,
        Integer,
        String
    }

    // Blittable: it crosses the native boundary by pointer. Colours are packed RGBA, 0xRRGGBBAA.
    [StructLayout(LayoutKind.Sequential)]
    public struct CesiumVectorStyle
    {
        public float lineWidth;
        public uint lineColor;
        public uint fillColor;
    }

    public class CesiumGeoJsonDocument
    {
        private JsonDocument _json;
        private CesiumGeoJsonObject _root;

        public SafeHandle NativeImplementation { get; } = new NativeImplementationHandle();

        public bool ParseInternal(string geoJsonString)
        {
            _json = null;
            _root = null;
            try
            {
                _json = JsonDocument.Parse(geoJsonString);
            }
            catch (JsonException)
            {
                return false;
            }
            _root = new CesiumGeoJsonObject(_json.RootElement);
            return _root.IsValid();
        }

        public bool IsValid()
        {
            return _root != null && _root.IsValid();
        }

        public CesiumGeoJsonObject GetRootObject()
        {
            return _root;
        }
    }

    public class CesiumGeoJsonObject
    {
        private readonly JsonElement _element;
        private CesiumVectorStyle _style;
        private bool _hasStyle;

        public SafeHandle NativeImplementation { get; } = new NativeImplementationHandle();

        public CesiumGeoJsonObject()
        {
        }

        internal CesiumGeoJsonObject(JsonElement element)
        {
            _element = element;
        }

        public bool IsValid()
        {
            CesiumGeoJsonObjectType type;
            return GeoJson.TryGetType(_element, out type);
        }

        public CesiumGeoJsonObjectType GetObjectType()
        {
            CesiumGeoJsonObjectType type;
            if (!GeoJson.TryGetType(_element, out type))
            {
                throw new InvalidOperationException("The GeoJSON object has no valid type.");
            }
            return type;
        }

        public double3 GetObjectAsPoint()
        {
            JsonElement c;
            return Is(CesiumGeoJsonObjectType.Point, out c) ? GeoJson.Position(c) : default(double3);
        }

        public double3[] GetObjectAsMultiPoint()
        {
            JsonElement c;
            return Is(CesiumGeoJsonObjectType.MultiPoint, out c) ? GeoJson.Positions(c) : null;
        }

        public CesiumGeoJsonLineString GetObjectAsLineString()
        {
            JsonElement c;
            return Is(CesiumGeoJsonObjectType.LineString, out c) ? GeoJson.LineString(c) : null;
        }

        public CesiumGeoJsonLineString[] GetObjectAsMultiLineString()
        {
            JsonElement c;
            return Is(CesiumGeoJsonObjectType.MultiLineString, out c) ? GeoJson.Map(c, GeoJson.LineString) : null;
        }

        public CesiumGeoJsonPolygon GetObjectAsPolygon()
        {
            JsonElement c;
            return Is(CesiumGeoJsonObjectType.Polygon, out c) ? GeoJson.Polygon(c) : null;
        }

        public CesiumGeoJsonPolygon[] GetObjectAsMultiPolygon()
        {
            JsonElement c;
            return Is(CesiumGeoJsonObjectType.MultiPolygon, out c) ? GeoJson.Map(c, GeoJson.Polygon) : null;
        }

        public CesiumGeoJsonObject[] GetObjectAsGeometryCollection()
        {
            JsonElement c;
            return Is(CesiumGeoJsonObjectType.GeometryCollection, out c) ? GeoJson.Map(c, e => new CesiumGeoJsonObject(e)) : null;
        }

        public CesiumGeoJsonFeature GetObjectAsFeature()
        {
            JsonElement c;
            return Is(CesiumGeoJsonObjectType.Feature, out c) ? new CesiumGeoJsonFeature(_element) : null;
        }

        public CesiumGeoJsonFeature[] GetObjectAsFeatureCollection()
        {
            JsonElement c;
            return Is(CesiumGeoJsonObjectType.FeatureCollection, out c) ? GeoJson.Map(c, e => new CesiumGeoJsonFeature(e)) : null;
        }

        public bool HasStyle()
        {
            return _hasStyle;
        }

        public CesiumVectorStyle GetStyle()
        {
            return _style;
        }

        public void SetStyle(CesiumVectorStyle style)
        {
            _style = style;
            _hasStyle = true;
        }

        public void ClearStyle()
        {
            _style = default(CesiumVectorStyle);
            _hasStyle = false;
        }

        // True when this object has the given type; content is its coordinates, geometries or features member.
        private bool Is(CesiumGeoJsonObjectType wanted, out JsonElement content)
        {
            CesiumGeoJsonObjectType type;
            content = default(JsonElement);
            if (!GeoJson.TryGetType(_element, out type) || type != wanted)
            {
                return false;
            }
            string member = type == CesiumGeoJsonObjectType.GeometryCollection ? "geometries"
                : type == CesiumGeoJsonObjectType.FeatureCollection ? "features"
                : type == CesiumGeoJsonObjectType.Feature ? "type" : "coordinates";
            return GeoJson.TryGet(_element, member, out content);
        }
    }

    public class CesiumGeoJsonFeature
    {
        private readonly JsonElement _element;

        public SafeHandle NativeImplementation { get; } = new NativeImplementationHandle();

        public CesiumGeoJsonFeature()
        {
        }

        internal CesiumGeoJsonFeature(JsonElement element)
        {
            _element = element;
        }

        public CesiumGeoJsonObject GetGeometry()
        {
            JsonElement geometry;
            return GeoJson.TryGet(_element, "geometry", out geometry) && geometry.ValueKind == JsonValueKind.Object
                ? new CesiumGeoJsonObject(geometry) : null;
        }

        public CesiumGeoJsonFeatureIdType GetIdType()
        {
            JsonElement id;
            long integer;
            if (!GeoJson.TryGet(_element, "id", out id))
            {
                return CesiumGeoJsonFeatureIdType.None;
            }
            if (id.ValueKind == JsonValueKind.Number && id.TryGetInt64(out integer))
            {
                return CesiumGeoJsonFeatureIdType.Integer;
            }
            return id.ValueKind == JsonValueKind.String ? CesiumGeoJsonFeatureIdType.String : CesiumGeoJsonFeatureIdType.None;
        }

        // -1 when the id is not an integer.
        public long GetIdAsInteger()
        {
            JsonElement id;
            long integer;
            return GeoJson.TryGet(_element, "id", out id) && id.ValueKind == JsonValueKind.Number && id.TryGetInt64(out integer) ? integer : -1;
        }

        // A string id as it is, a numeric id as its text, "" when there is none.
        public string GetIdAsString()
        {
            JsonElement id;
            return GeoJson.TryGet(_element, "id", out id) ? GeoJson.Text(id) : "";
        }

        public string GetPropertiesAsJson()
        {
            JsonElement properties;
            return GeoJson.TryGet(_element, "properties", out properties) ? properties.GetRawText() : "{}";
        }

        public bool HasProperty(string propertyName)
        {
            JsonElement value;
            return TryGetProperty(propertyName, out value);
        }

        // null when the property is missing.
        public string GetStringProperty(string propertyName)
        {
            JsonElement value;
            return TryGetProperty(propertyName, out value) ? GeoJson.Text(value) : null;
        }

        // NaN when the property is missing or not a number.
        public double GetNumericProperty(string propertyName)
        {
            JsonElement value;
            double number;
            if (!TryGetProperty(propertyName, out value))
            {
                return double.NaN;
            }
            if (value.ValueKind == JsonValueKind.Number)
            {
                return value.GetDouble();
            }
            return value.ValueKind == JsonValueKind.String && double.TryParse(value.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                ? number : double.NaN;
        }

        private bool TryGetProperty(string propertyName, out JsonElement value)
        {
            JsonElement properties;
            value = default(JsonElement);
            return GeoJson.TryGet(_element, "properties", out properties) && GeoJson.TryGet(properties, propertyName, out value);
        }
    }

    public class CesiumGeoJsonLineString
    {
        public double3[] points { get; set; }
    }

    public class CesiumGeoJsonPolygon
    {
        public CesiumGeoJsonLineString[] rings { get; set; }
    }

    internal static class GeoJson
    {
        public static bool TryGet(JsonElement element, string name, out JsonElement value)
        {
            value = default(JsonElement);
            return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out value);
        }

        public static bool TryGetType(JsonElement element, out CesiumGeoJsonObjectType type)
        {
            JsonElement name;
            type = CesiumGeoJsonObjectType.Point;
            return TryGet(element, "type", out name) && name.ValueKind == JsonValueKind.String
                && Enum.TryParse(name.GetString(), false, out type) && Enum.IsDefined(type);
        }

        public static string Text(JsonElement value)
        {
            return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
        }

        public static double3 Position(JsonElement c)
        {
            int n = c.GetArrayLength();
            return new double3(c[0].GetDouble(), c[1].GetDouble(), n > 2 ? c[2].GetDouble() : 0.0);
        }

        public static double3[] Positions(JsonElement c)
        {
            return Map(c, Position);
        }

        public static CesiumGeoJsonLineString LineString(JsonElement c)
        {
            return new CesiumGeoJsonLineString { points = Positions(c) };
        }

        public static CesiumGeoJsonPolygon Polygon(JsonElement c)
        {
            return new CesiumGeoJsonPolygon { rings = Map(c, LineString) };
        }

        public static T[] Map<T>(JsonElement array, Func<JsonElement, T> make)
        {
            T[] result = new T[array.GetArrayLength()];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = make(array[i]);
            }
            return result;
        }
    }
}
