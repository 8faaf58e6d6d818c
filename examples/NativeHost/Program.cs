// The start of the callbacks. It plays the native library's part and no more: it lets
// ReinteropInitializer hand over its function pointers as the player start does, takes them back
// from the native stand-in by index, and calls them as native code would, on objects and values it
// makes, printing what comes back. A handle is a GCHandle as an IntPtr; strings go as handles to
// System.String.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using CesiumForUnity;
using Unity.Mathematics;
using UnityEngine;

/// <summary>
/// Calls the callbacks in groups, one method each, always through the same pattern: look up the
/// function pointer by name, call it with handles and the exception slot, then call Check on the
/// slot when the group is done.
/// </summary>
internal static unsafe class Program
{
    /// <summary>
    /// Type prefixes that are joined with member names to build the callback names Fn looks up. A
    /// name that does not match exactly makes Fn throw.
    /// </summary>
    private const string Overlay = "CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_";
    private const string Document = "CesiumForUnity_CesiumGeoJsonDocument_";
    private const string GeoJsonObject = "CesiumForUnity_CesiumGeoJsonObject_";
    private const string Feature = "CesiumForUnity_CesiumGeoJsonFeature_";
    private const string Texture = "CesiumForUnity_CesiumFeatureIdTexture_";
    private const string Wmts = "CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_";
    private const string Georeference = "CesiumForUnity_CesiumGeoreference_";
    private const string Handles = "Reinterop_ObjectHandleUtility_";
    private const string Action = "System_Action_";
    private const string Features = "CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_";
    private const string LineStrings = "CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_";
    // The name suffixes of methods without parameters, and of those taking one property name.
    private const string NoArgs = "_1B2M2Y8AsgTpgAmY7PhCfg";
    private const string Name = "_MQ_NmmSVZudZNQqU8P2zAQ";

    /// <summary>
    /// Three features that cover both id branches and all three geometry branches in GeoJson: an
    /// integer id 7 with a 3D Point, a string id with a three-point LineString, and a Polygon
    /// without an id. The Polygon takes the string branch and has one four-position ring.
    /// </summary>
    private const string GeoJsonText = @"{ ""type"": ""FeatureCollection"", ""features"": [
        { ""type"": ""Feature"", ""id"": 7, ""properties"": { ""name"": ""Tower"", ""height"": 42.5 },
          ""geometry"": { ""type"": ""Point"", ""coordinates"": [8.54, 47.37, 410] } },
        { ""type"": ""Feature"", ""id"": ""road-1"", ""properties"": { ""name"": ""Road"" },
          ""geometry"": { ""type"": ""LineString"", ""coordinates"": [[8.5, 47.3], [8.6, 47.4], [8.7, 47.4]] } },
        { ""type"": ""Feature"", ""properties"": { ""name"": ""Field"" },
          ""geometry"": { ""type"": ""Polygon"", ""coordinates"": [[[8, 47], [9, 47], [9, 48], [8, 47]]] } } ] }";

    /// <summary>
    /// Filled in Main before any Fn call. While it is still null, Array.IndexOf in Fn throws.
    /// </summary>
    private static string[] callbackNames;
    // The reinteropException slot, in native memory: a failed call writes an exception handle there.
    private static readonly IntPtr* ex = (IntPtr*)NativeMemory.AllocZeroed((nuint)sizeof(IntPtr));
    /// <summary>
    /// Raised by OnAction on every native-style invocation. The sections read it before and after
    /// calls to count how many invocations happened.
    /// </summary>
    private static int actionCalls;

    /// <summary>
    /// Returns the function pointer stored at index i of the table that Initialize handed over.
    /// </summary>
    [DllImport("CesiumForUnityNative")]
    private static extern IntPtr reinteropFunctionPointer(int i);

    [DllImport("CesiumForUnityNative")]
    private static extern int reinteropFunctionCount();

    /// <summary>
    /// Marked unmanaged-callers-only with cdecl so its address can be passed as a native function
    /// pointer when a System.Action is created. Managed code cannot call it directly.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
    private static void OnAction()
    {
        actionCalls++;
    }

    private static void Main()
    {
        // The player start; then the callback names in the order the native table has them.
        Assembly callbacks = Assembly.Load("CsvVisualizer");
        // Runs the assembly's runtime-initialize methods, among them
        // ReinteropInitializer.Initialize, which passes the function pointers to the native
        // library. This must happen before any Fn call.
        UnityEngine.Application.RunRuntimeInitializeMethods(callbacks);
        // Rebuilds the callback names with the same filter and the same ordinal sort that
        // Initialize uses for its delegates, so index i here names pointer i in the native table.
        // A different comparer would shift the indices.
        callbackNames = callbacks.GetType("Reinterop.ReinteropInitializer")
            .GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
            .Where(method => method.IsDefined(typeof(AOT.MonoPInvokeCallbackAttribute), false))
            .Select(method => method.Name)
            .OrderBy(name => name, StringComparer.Ordinal)
            .ToArray();
        // Equal counts show that the name list and the pointer table line up index for index.
        Console.WriteLine($"hand-over: {reinteropFunctionCount()} function pointers for {callbackNames.Length} callbacks");

        // The overlay returned here is reused for StartCoroutine later. Failure runs last because
        // its final call leaves an exception handle in the slot, and no Check follows it.
        IntPtr overlay = RasterOverlay();
        GeoJson();
        FeatureIdTexture();
        WmtsAndHeaders();
        PlatformCoroutineDownload(overlay);
        HandleRules();
        Actions();
        Arrays();
        GeoreferenceBindings();
        Failure();
    }

    /// <summary>
    /// Writes each property through its setter callback and reads it back through the getter. The
    /// ionAssetID of 3,000,000,000 lies above the int maximum of 2,147,483,647, so it shows the
    /// long crossing intact. The style goes in by pointer and comes back into styleBack.
    /// </summary>
    private static IntPtr RasterOverlay()
    {
        IntPtr overlay = Make(new GameObject("Roads").AddComponent<CesiumGeoJsonDocumentRasterOverlay>());
        CesiumVectorStyle style = new CesiumVectorStyle { lineWidth = 3.0f, lineColor = 0xFF8000FF, fillColor = 0x00000000 };
        CesiumVectorStyle styleBack;
        Set(Overlay + "Property_set_url", overlay, Make("https://example.com/roads.geojson"));
        Set(Overlay + "Property_set_name", overlay, Make("Road overlay"));
        ((delegate* unmanaged[Cdecl]<IntPtr, long, IntPtr*, void>)Fn(Overlay + "Property_set_ionAssetID"))(overlay, 3000000000L, ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, float, IntPtr*, void>)Fn(Overlay + "Property_set_maximumScreenSpaceError"))(overlay, 8.5f, ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, byte, IntPtr*, void>)Fn(Overlay + "Property_set_enabled"))(overlay, 0, ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, CesiumGeoJsonDocumentRasterOverlaySource, IntPtr*, void>)Fn(Overlay + "Property_set_source"))(overlay, CesiumGeoJsonDocumentRasterOverlaySource.FromUrl, ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, CesiumVectorStyle*, IntPtr*, void>)Fn(Overlay + "Property_set_defaultStyle"))(overlay, &style, ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, CesiumVectorStyle*, IntPtr*, void>)Fn(Overlay + "Property_get_defaultStyle"))(overlay, &styleBack, ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, void>)Fn(Overlay + "CallAddToTileset" + NoArgs))(overlay, ex);
        // Format X8 prints the line colour 0xFF8000FF as FF8000FF.
        Console.WriteLine($"overlay: url {Text(Call(Overlay + "Property_get_url", overlay))}, name {Text(Call(Overlay + "Property_get_name", overlay))}"
            + $", ionAssetID {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, long>)Fn(Overlay + "Property_get_ionAssetID"))(overlay, ex)}"
            + $", maximumScreenSpaceError {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, float>)Fn(Overlay + "Property_get_maximumScreenSpaceError"))(overlay, ex)}"
            + $", enabled {Flag(Overlay + "Property_get_enabled", overlay)}"
            + $", source {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, CesiumGeoJsonDocumentRasterOverlaySource>)Fn(Overlay + "Property_get_source"))(overlay, ex)}"
            + $", style width {styleBack.lineWidth} colour {styleBack.lineColor:X8}");
        IntPtr gameObject = Call(Overlay + "Property_get_gameObject", overlay);
        // A second, separate handle to the same component, so the equality callback below compares
        // two different handles rather than one handle with itself.
        IntPtr copy = Call(Handles + "CallCopyHandle_Lk0gUmdC13dRVZ_MAT71eg", overlay);
        Console.WriteLine($"overlay as Unity object: gameObject {((GameObject)Target(gameObject)).name}"
            + $", transform {Target(Call(Overlay + "Property_get_transform", overlay)).GetType().Name}"
            + $", instance id {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)Fn(Overlay + "CallGetInstanceID" + NoArgs))(overlay, ex)}"
            + $", GetComponent<CesiumPrimitiveFeatures> handle {Call(Overlay + "CallGetComponent_rQkkHgP4S0DBS3JoaG7KAw", overlay)}"
            + $", == its copy {Flag(Overlay + "Callop_Equality_5bi2N6jTkaYVhpHPRxL2Wg", overlay, copy)}"
            + $", != null {Flag(Overlay + "Callop_Inequality_5bi2N6jTkaYVhpHPRxL2Wg", overlay, IntPtr.Zero)}"
            + $", native implementation {(((delegate* unmanaged[Cdecl]<IntPtr, IntPtr>)Fn(Overlay + "Property_get_NativeImplementation"))(overlay) != IntPtr.Zero ? "set" : "none")}");
        // Throws if any call in this group wrote an exception handle into the slot.
        Check("overlay");
        return overlay;
    }

    private static void GeoJson()
    {
        // Construct callbacks take only the slot and return a handle to the new object.
        IntPtr document = ((delegate* unmanaged[Cdecl]<IntPtr*, IntPtr>)Fn(Document + "Construct" + NoArgs))(ex);
        // The text goes in as a handle to a string, and the parse result comes back as a byte.
        byte parsed = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr*, byte>)Fn(Document + "CallParseInternal___Vqb642IqFu5Ewkpazb09g"))(document, Make(GeoJsonText), ex);
        IntPtr root = Call(Document + "CallGetRootObject" + NoArgs, document);
        IntPtr features = Call(GeoJsonObject + "CallGetObjectAsFeatureCollection" + NoArgs, root);
        // The length is 3 for GeoJsonText.
        int count = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)Fn(Features + "Property_get_Length"))(features, ex);
        Console.WriteLine($"geojson: parsed {parsed}, valid {Flag(Document + "CallIsValid" + NoArgs, document)}, root {ObjectType(root)} of {count} features");
        for (int i = 0; i < count; i++)
        {
            IntPtr feature = ((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr*, IntPtr>)Fn(Features + "Property_get_Item"))(features, i, ex);
            CesiumGeoJsonFeatureIdType idType = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, CesiumGeoJsonFeatureIdType>)Fn(Feature + "CallGetIdType" + NoArgs))(feature, ex);
            // Feature 0 has id type Integer and prints "7". The other two are read through the
            // string getter.
            string id = idType == CesiumGeoJsonFeatureIdType.Integer
                ? ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, long>)Fn(Feature + "CallGetIdAsInteger" + NoArgs))(feature, ex).ToString()
                : Text(Call(Feature + "CallGetIdAsString" + NoArgs, feature));
            IntPtr geometry = Call(Feature + "CallGetGeometry" + NoArgs, feature);
            CesiumGeoJsonObjectType type = ObjectType(geometry);
            // Property names are passed as string handles. Feature 0 has a height of 42.5, which
            // the numeric getter returns as a double.
            Console.WriteLine($"  feature {i}: id {idType} '{id}', name {Text(Call(Feature + "CallGetStringProperty" + Name, feature, Make("name")))}"
                + $", has height {Flag(Feature + "CallHasProperty" + Name, feature, Make("height"))}"
                + $", height {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr*, double>)Fn(Feature + "CallGetNumericProperty" + Name))(feature, Make("height"), ex)}"
                + $", properties {Text(Call(Feature + "CallGetPropertiesAsJson" + NoArgs, feature))}, geometry {type}");
            if (type == CesiumGeoJsonObjectType.Point)
            {
                double3 point;
                ((delegate* unmanaged[Cdecl]<IntPtr, double3*, IntPtr*, void>)Fn(GeoJsonObject + "CallGetObjectAsPoint" + NoArgs))(geometry, &point, ex);
                Console.WriteLine($"    point {point.x}, {point.y}, {point.z}");
            }
            else if (type == CesiumGeoJsonObjectType.LineString)
            {
                IntPtr lineString = Call(GeoJsonObject + "CallGetObjectAsLineString" + NoArgs, geometry);
                Console.WriteLine($"    line string of {Points(lineString)}");
            }
            else if (type == CesiumGeoJsonObjectType.Polygon)
            {
                IntPtr rings = Call("CesiumForUnity_CesiumGeoJsonPolygon_Property_get_rings", Call(GeoJsonObject + "CallGetObjectAsPolygon" + NoArgs, geometry));
                // Ring 0 is the outer ring. Its four positions close back on the first one.
                IntPtr outer = ((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr*, IntPtr>)Fn(LineStrings + "Property_get_Item"))(rings, 0, ex);
                Console.WriteLine($"    polygon of {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)Fn(LineStrings + "Property_get_Length"))(rings, ex)} ring, outer ring of {Points(outer)}");
            }
        }
        CesiumVectorStyle style = new CesiumVectorStyle { lineWidth = 2.0f, lineColor = 0x0000FFFF };
        CesiumVectorStyle styleBack;
        // Reads HasStyle before SetStyle, so the printout compares the state before and after on
        // the root object.
        byte hadStyle = Flag(GeoJsonObject + "CallHasStyle" + NoArgs, root);
        ((delegate* unmanaged[Cdecl]<IntPtr, CesiumVectorStyle*, IntPtr*, void>)Fn(GeoJsonObject + "CallSetStyle_M5873DzP8jb17o___sEO3Kw"))(root, &style, ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, CesiumVectorStyle*, IntPtr*, void>)Fn(GeoJsonObject + "CallGetStyle" + NoArgs))(root, &styleBack, ex);
        Console.WriteLine($"  root style: before {hadStyle}, after {Flag(GeoJsonObject + "CallHasStyle" + NoArgs, root)} (width {styleBack.lineWidth})"
            + $", valid {Flag(GeoJsonObject + "CallIsValid" + NoArgs, root)}");
        Check("geojson");
    }

    private static void FeatureIdTexture()
    {
        // nullFeatureId is never set below, so the value printed for it is whatever the component
        // starts with.
        IntPtr texture = ((delegate* unmanaged[Cdecl]<IntPtr*, IntPtr>)Fn(Texture + "Construct" + NoArgs))(ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, long, IntPtr*, void>)Fn(Texture + "Property_set_featureCount"))(texture, 12, ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, long, IntPtr*, void>)Fn(Texture + "Property_set_propertyTableIndex"))(texture, 3, ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, CesiumFeatureIdTextureStatus, IntPtr*, void>)Fn(Texture + "Property_set_status"))(texture, CesiumFeatureIdTextureStatus.ErrorInvalidTexture, ex);
        Set(Texture + "Property_set_label", texture, Make("buildings"));
        Console.WriteLine($"feature id texture: featureCount {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, long>)Fn(Texture + "Property_get_featureCount"))(texture, ex)}"
            + $", label {Text(Call(Texture + "Property_get_label", texture))}"
            + $", nullFeatureId {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, long>)Fn(Texture + "Property_get_nullFeatureId"))(texture, ex)}"
            + $", propertyTableIndex {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, long>)Fn(Texture + "Property_get_propertyTableIndex"))(texture, ex)}"
            + $", status {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, CesiumFeatureIdTextureStatus>)Fn(Texture + "Property_get_status"))(texture, ex)}");
        Check("feature id texture");
    }

    private static void WmtsAndHeaders()
    {
        CesiumWebMapTileServiceRasterOverlay wmts = new GameObject("Map tiles").AddComponent<CesiumWebMapTileServiceRasterOverlay>();
        // The managed reference is kept so the printout reads the fields straight from the object.
        // This shows the setter callbacks reached that same instance.
        IntPtr overlay = Make(wmts);
        Set(Wmts + "Property_set_style", overlay, Make("default"));
        Set(Wmts + "Property_set_tileMatrixSetID", overlay, Make("EPSG:3857"));
        // A List<string> crosses as one handle, like any other object.
        Set(Wmts + "Property_set_tileMatrixSetLabels", overlay, Make(new List<string> { "z0", "z1" }));
        ((delegate* unmanaged[Cdecl]<IntPtr, byte, IntPtr*, void>)Fn(Wmts + "Property_set_specifyTileMatrixSetLabels"))(overlay, 1, ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr*, void>)Fn(Wmts + "Property_set_tileWidth"))(overlay, 512, ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr*, void>)Fn(Wmts + "Property_set_rootTilesY"))(overlay, 2, ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, long, IntPtr*, void>)Fn(Wmts + "Property_set_subTileCacheBytes"))(overlay, 1L << 33, ex);
        Console.WriteLine($"wmts: style {wmts.style}, tileMatrixSetID {wmts.tileMatrixSetID}, labels {string.Join("/", wmts.tileMatrixSetLabels)}"
            + $" ({wmts.specifyTileMatrixSetLabels}), tileWidth {wmts.tileWidth}, rootTilesY {wmts.rootTilesY}, subTileCacheBytes {wmts.subTileCacheBytes}");

        IntPtr header = Make(new CesiumUrlTemplateRasterOverlay.HeaderEntry());
        // Header entries use Field_ setters and getters rather than Property_ ones.
        Set("CesiumForUnity_HeaderEntry_Field_set_Name", header, Make("Authorization"));
        Set("CesiumForUnity_HeaderEntry_Field_set_Value", header, Make("Bearer abc"));
        Console.WriteLine($"header entry: {Text(Call("CesiumForUnity_HeaderEntry_Field_get_Name", header))}: {Text(Call("CesiumForUnity_HeaderEntry_Field_get_Value", header))}");
        Check("wmts and headers");
    }

    private static void PlatformCoroutineDownload(IntPtr overlay)
    {
        // The enum goes by value and a handle to a string comes back.
        IntPtr platform = ((delegate* unmanaged[Cdecl]<RuntimePlatform, IntPtr*, IntPtr>)Fn("CesiumForUnity_Helpers_CallToString__8pn__Nas4aiRxhf1NkpeKg"))(RuntimePlatform.LinuxPlayer, ex);
        Console.WriteLine($"RuntimePlatform.LinuxPlayer as string: {Text(platform)}");

        // The coroutine's step function yields twice, then gives back the coroutine itself to end.
        int steps = 0;
        // The counter goes 1, 2, 3: steps 1 and 2 return null, and step 3 returns the coroutine
        // argument.
        Func<object, object> step = coroutine => ++steps < 3 ? (object)null : coroutine;
        IntPtr nativeCoroutine = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, IntPtr>)Fn("CesiumForUnity_NativeCoroutine_Construct_cIsazMJakk__Bsh3eD72HgQ"))(Make(step), ex);
        IntPtr enumerator = Call("CesiumForUnity_NativeCoroutine_CallGetEnumerator" + NoArgs, nativeCoroutine);
        // The printout shows how many steps had run by the time StartCoroutine returned.
        IntPtr coroutine = Call(Overlay + "CallStartCoroutine_ZFMblNea9_yxHzcTccrQTw", overlay, enumerator);
        Console.WriteLine($"native coroutine: started on the overlay, coroutine {Target(coroutine)?.GetType().Name}, steps run {steps}");

        IntPtr handler = ((delegate* unmanaged[Cdecl]<IntPtr*, IntPtr>)Fn("CesiumForUnity_NativeDownloadHandler_Construct" + NoArgs))(ex);
        // Read before Dispose so the pointer is captured while the handler is still live.
        IntPtr implementation = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr>)Fn("CesiumForUnity_NativeDownloadHandler_Property_get_NativeImplementation"))(handler);
        ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, void>)Fn("CesiumForUnity_NativeDownloadHandler_CallDispose" + NoArgs))(handler, ex);
        Console.WriteLine($"native download handler: {Target(handler).GetType().Name}, native implementation {implementation}, disposed");
        Check("platform, coroutine, download handler");
    }

    private static void HandleRules()
    {
        IntPtr original = Make("shared text");
        // CreateHandle receives the string behind original and returns a fresh GCHandle, so
        // created differs from original.
        IntPtr created = Call(Handles + "CallCreateHandle_vjOnn8y5DjvqKs3467vAJQ", original);
        IntPtr copy = Call(Handles + "CallCopyHandle_Lk0gUmdC13dRVZ_MAT71eg", created);
        var free = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, void>)Fn(Handles + "CallFreeHandle_Lk0gUmdC13dRVZ_MAT71eg");
        // Each of the three handles is freed exactly once. Because every GCHandle keeps the string
        // alive on its own, copy still reads "shared text" after the other two are gone.
        free(original, ex);
        free(created, ex);
        Console.WriteLine($"handles: create gives a new handle ({created != original}), copy gives another ({copy != created}) to the same object,"
            + $" which still reads '{Text(copy)}' after the other two are freed; null gives {Call(Handles + "CallCreateHandle_vjOnn8y5DjvqKs3467vAJQ", IntPtr.Zero)}"
            + $", finalizing for unload {((delegate* unmanaged[Cdecl]<IntPtr*, byte>)Fn(Handles + "CallIsAppDomainFinalizingForUnload" + NoArgs))(ex)}");
        free(copy, ex);
        Check("handles");
    }

    private static void Actions()
    {
        // Both delegates wrap the same OnAction pointer, so every invocation of either one adds
        // one to actionCalls.
        var create = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr>)Fn(Action + "CreateDelegate");
        var invoke = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, void>)Fn(Action + "CallInvoke" + NoArgs);
        delegate* unmanaged[Cdecl]<void> onAction = &OnAction;
        IntPtr first = create((IntPtr)onAction);
        IntPtr second = create((IntPtr)onAction);
        // actionCalls is 0 before this call, since no earlier section invokes OnAction, and 1
        // after it.
        invoke(first, ex);
        IntPtr both = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr>)Fn(Action + "CombineDelegates"))(first, second);
        invoke(both, ex);
        // If the combined delegate calls each of its parts once, the count goes from 1 to 3 here,
        // and to 4 after the invoke of rest.
        int afterCombined = actionCalls;
        IntPtr rest = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr>)Fn(Action + "RemoveDelegate"))(both, second);
        invoke(rest, ex);
        int afterRemoved = actionCalls;
        Console.WriteLine($"action: calls after invoke, combined invoke, invoke after remove: 1, {afterCombined}, {afterRemoved}"
            + $"; first == rest by value {Flag(Action + "Callop_Equality_a0RmOPC1vpOfulhhfnafBA", first, rest)}"
            + $", first != second by value {Flag(Action + "Callop_Inequality_a0RmOPC1vpOfulhhfnafBA", first, second)}"
            + $", both == rest by reference {Flag(Action + "Callop_Equality__iYzpyUo7S__gDd8L5jFzrg", both, rest)}");
        ((delegate* unmanaged[Cdecl]<IntPtr, void>)Fn(Action + "DisposeDelegate"))(first);
        // Compare the printed count with the 4 counted before Dispose to see whether invoking the
        // disposed delegate still reaches OnAction.
        invoke(first, ex);
        Console.WriteLine($"action: calls after the first is disposed and invoked again: {actionCalls}");
        Check("action");
    }

    private static void Arrays()
    {
        // Constructor_Size takes only the length and no exception slot. SetItem below takes none
        // either.
        IntPtr lines = ((delegate* unmanaged[Cdecl]<int, IntPtr>)Fn(LineStrings + "Constructor_Size"))(2);
        for (int i = 0; i < 2; i++)
        {
            IntPtr lineString = ((delegate* unmanaged[Cdecl]<IntPtr*, IntPtr>)Fn("CesiumForUnity_CesiumGeoJsonLineString_Construct" + NoArgs))(ex);
            // Ring i gets i + 2 points, so ring 0 has 2 points and ring 1 has 3. Ring 1 is printed
            // as 3 points.
            Set("CesiumForUnity_CesiumGeoJsonLineString_Property_set_points", lineString, Make(new double3[i + 2]));
            ((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr, void>)Fn(LineStrings + "SetItem"))(lines, i, lineString);
        }
        IntPtr polygon = ((delegate* unmanaged[Cdecl]<IntPtr*, IntPtr>)Fn("CesiumForUnity_CesiumGeoJsonPolygon_Construct" + NoArgs))(ex);
        Set("CesiumForUnity_CesiumGeoJsonPolygon_Property_set_rings", polygon, lines);
        // Reads the rings back through the polygon's getter rather than from lines, which shows
        // that the array was stored in the polygon.
        IntPtr secondRing = ((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr*, IntPtr>)Fn(LineStrings + "Property_get_Item"))(Call("CesiumForUnity_CesiumGeoJsonPolygon_Property_get_rings", polygon), 1, ex);
        Console.WriteLine($"line string array: length {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)Fn(LineStrings + "Property_get_Length"))(lines, ex)}"
            + $", as rings of a polygon, ring 1 has {Points(secondRing)}");

        IntPtr features = ((delegate* unmanaged[Cdecl]<int, IntPtr>)Fn(Features + "Constructor_Size"))(3);
        IntPtr feature = ((delegate* unmanaged[Cdecl]<IntPtr*, IntPtr>)Fn(Feature + "Construct" + NoArgs))(ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr, void>)Fn(Features + "SetItem"))(features, 2, feature);
        IntPtr item = ((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr*, IntPtr>)Fn(Features + "Property_get_Item"))(features, 2, ex);
        // Item 0 was never set, so it is null and crosses as handle 0.
        IntPtr empty = ((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr*, IntPtr>)Fn(Features + "Property_get_Item"))(features, 0, ex);
        // Length is read through the System.Array callback, which takes an array of any element
        // type.
        Console.WriteLine($"feature array: length {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)Fn("System_Array_Property_get_Length"))(features, ex)}"
            + $", item 2 is the stored feature {ReferenceEquals(Target(item), Target(feature))}, item 0 is handle {empty}");
        Check("arrays");
    }

    private static void GeoreferenceBindings()
    {
        CesiumGeoreference georeference = new GameObject("Georeference").AddComponent<CesiumGeoreference>();
        // The origin is set in managed code and then read back through the getter callbacks.
        georeference.SetOriginLongitudeLatitudeHeight(8.5417, 47.3769, 408.0);
        IntPtr handle = Make(georeference);
        delegate* unmanaged[Cdecl]<void> onAction = &OnAction;
        // The listener is built from OnAction as in Actions. The count is snapshotted because
        // Actions has already raised it.
        IntPtr listener = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr>)Fn(Action + "CreateDelegate"))((IntPtr)onAction);
        int before = actionCalls;
        // Only the first MoveOrigin happens while the listener is attached, so the printed
        // difference counts the calls that first move raised.
        Set(Georeference + "Calladd_changed_lHaT5LN6vSYwmLLE2__7bOw", handle, listener);
        ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, void>)Fn(Georeference + "CallMoveOrigin" + NoArgs))(handle, ex);
        Set(Georeference + "Callremove_changed_lHaT5LN6vSYwmLLE2__7bOw", handle, listener);
        ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, void>)Fn(Georeference + "CallMoveOrigin" + NoArgs))(handle, ex);
        double4x4 matrix;
        ((delegate* unmanaged[Cdecl]<IntPtr, double4x4*, IntPtr*, void>)Fn(Georeference + "Property_get_ecefToLocalMatrix"))(handle, &matrix, ex);
        Console.WriteLine($"georeference: longitude {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, double>)Fn(Georeference + "Property_get_longitude"))(handle, ex)}"
            + $", latitude {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, double>)Fn(Georeference + "Property_get_latitude"))(handle, ex)}"
            + $", height {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, double>)Fn(Georeference + "Property_get_height"))(handle, ex)}"
            + $", ecef {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, double>)Fn(Georeference + "Property_get_ecefX"))(handle, ex):F1}"
            + $" {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, double>)Fn(Georeference + "Property_get_ecefY"))(handle, ex):F1}"
            + $" {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, double>)Fn(Georeference + "Property_get_ecefZ"))(handle, ex):F1}"
            + $", scale {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, double>)Fn(Georeference + "Property_get_scale"))(handle, ex)}"
            + $", authority {((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, CesiumGeoreferenceOriginAuthority>)Fn(Georeference + "Property_get_originAuthority"))(handle, ex)}"
            + $", name {Text(Call(Georeference + "Property_get_name", handle))}, enabled {Flag(Georeference + "Property_get_enabled", handle)}"
            + $", ellipsoid {Target(Call(Georeference + "Property_get_ellipsoid", handle))?.GetType().Name}"
            + $", ecef-to-local translation {matrix.c3.x:F1} {matrix.c3.y:F1} {matrix.c3.z:F1}, changed listener calls {actionCalls - before} for two moves");
        Check("georeference");
    }

    private static void Failure()
    {
        // A header entry is no raster overlay: the cast fails and the exception comes back as a handle.
        Call(Overlay + "Property_get_url", Make(new CesiumUrlTemplateRasterOverlay.HeaderEntry()));
        // Reads the exception, then clears the slot. Check is skipped because this failure is
        // expected.
        Exception failure = (Exception)Target(*ex);
        *ex = IntPtr.Zero;
        // Native code raises it back into managed code as a ReinteropException with that message.
        IntPtr raised = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, IntPtr>)Fn("Reinterop_ReinteropException_Construct_XwA9a8yCTL1RNh1m2OT3bA"))(Make(failure.Message), ex);
        Console.WriteLine($"failure: {failure.GetType().Name}; ReinteropException message: {Text(Call("Reinterop_ReinteropException_Property_get_Message", raised))}");
        ((delegate* unmanaged[Cdecl]<IntPtr*, void>)Fn("CesiumForUnity_TestReinterop_CallThrowAnException" + NoArgs))(ex);
        Console.WriteLine($"TestReinterop.ThrowAnException: {Target(*ex).GetType().Name}: {((Exception)Target(*ex)).Message}");
    }

    /// <summary>
    /// Finds the name by a linear search in callbackNames and uses its position as the table index.
    /// An unknown name throws before any native call.
    /// </summary>
    private static IntPtr Fn(string name)
    {
        int index = Array.IndexOf(callbackNames, name);
        if (index < 0)
        {
            throw new ArgumentException("No callback named " + name);
        }
        return reinteropFunctionPointer(index);
    }

    /// <summary>
    /// Always allocates a new GCHandle, even for null. CreateHandle differs here, since it returns
    /// handle 0 for null.
    /// </summary>
    private static IntPtr Make(object value)
    {
        return GCHandle.ToIntPtr(GCHandle.Alloc(value));
    }

    /// <summary>
    /// Handle 0 reads as null, matching the rule ObjectHandleUtility keeps.
    /// </summary>
    private static object Target(IntPtr handle)
    {
        return handle == IntPtr.Zero ? null : GCHandle.FromIntPtr(handle).Target;
    }

    /// <summary>
    /// The cast throws if the handle holds something other than a string, and it returns null for
    /// handle 0.
    /// </summary>
    private static string Text(IntPtr handle)
    {
        return (string)Target(handle);
    }

    /// <summary>
    /// The argument order is the same in every helper: the object handle, then any argument, then
    /// the exception slot last.
    /// </summary>
    private static IntPtr Call(string name, IntPtr thiz)
    {
        return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, IntPtr>)Fn(name))(thiz, ex);
    }

    private static IntPtr Call(string name, IntPtr thiz, IntPtr argument)
    {
        return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr*, IntPtr>)Fn(name))(thiz, argument, ex);
    }

    private static void Set(string name, IntPtr thiz, IntPtr value)
    {
        ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr*, void>)Fn(name))(thiz, value, ex);
    }

    /// <summary>
    /// Returns the raw byte, so callers print 0 or 1 rather than False or True.
    /// </summary>
    private static byte Flag(string name, IntPtr thiz)
    {
        return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, byte>)Fn(name))(thiz, ex);
    }

    private static byte Flag(string name, IntPtr thiz, IntPtr argument)
    {
        return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr*, byte>)Fn(name))(thiz, argument, ex);
    }

    private static CesiumGeoJsonObjectType ObjectType(IntPtr geoJsonObject)
    {
        return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, CesiumGeoJsonObjectType>)Fn(GeoJsonObject + "CallGetObjectType" + NoArgs))(geoJsonObject, ex);
    }

    /// <summary>
    /// Counts the line string's points array through the System.Array length callback and returns
    /// text such as "3 points".
    /// </summary>
    private static string Points(IntPtr lineString)
    {
        IntPtr points = Call("CesiumForUnity_CesiumGeoJsonLineString_Property_get_points", lineString);
        return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)Fn("System_Array_Property_get_Length"))(points, ex) + " points";
    }

    private static void Check(string group)
    {
        // The slot holds at most one handle, and this throws with the group name and that
        // exception's text.
        if (*ex != IntPtr.Zero)
        {
            throw new InvalidOperationException(group + " failed: " + Target(*ex));
        }
    }
}
