/*
 * Calls the callbacks that ReinteropInitializer hands to the CesiumForUnityNative library the way
 * native code would: as Cdecl function pointers fetched from the library by table index. The
 * static Names field runs the player's runtime initialize methods once and lists the initializer's
 * MonoPInvokeCallback methods in ordinal order; Fn turns a callback name into its pointer through
 * that position. Objects cross as GCHandle pointers made by Make and read by Target, and each call
 * gets a slot for an exception handle that the helpers assert stays zero. Tests cover properties,
 * GeoJSON walking, arrays, delegates, handle lifetimes and exception reporting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using CesiumForUnity;
using Unity.Mathematics;
using UnityEngine;
using Xunit;

// The callbacks as the native library sees them: through the function pointers that
// ReinteropInitializer.Initialize hands over, taken back from the native stand-in by index.
public unsafe class NativeCallbackTests
{
    /// <summary>
    /// Name suffix, used as it stands, on the callbacks called here with nothing beyond an optional
    /// instance handle and the exception slot.
    /// </summary>
    private const string NoArgs = "_1B2M2Y8AsgTpgAmY7PhCfg";
    /// <summary>
    /// Name prefixes; a member part such as Property_get_Length is appended to reach one callback.
    /// </summary>
    private const string Handles = "Reinterop_ObjectHandleUtility_";
    private const string Overlay = "CesiumForUnity_CesiumGeoJsonDocumentRasterOverlay_";
    private const string LineStrings = "CesiumForUnity_Array1scvyPB8sY72KRMr74NkIsA_";
    private const string Features = "CesiumForUnity_Array1YqdIsELTF7kykvnjoayPQw_";

    /// <summary>
    /// Filled by the static initializer, so the player start runs before any test looks up a
    /// pointer.
    /// </summary>
    private static readonly string[] Names = HandOver();
    /// <summary>
    /// Written by the unmanaged callbacks below, so the action tests can see how often and with
    /// what they were called.
    /// </summary>
    private static int actionCalls;
    private static object actionArgument;

    /// <summary>
    /// Library exports: a callback's pointer by table position, and the table's size.
    /// </summary>
    [DllImport("CesiumForUnityNative")]
    private static extern IntPtr reinteropFunctionPointer(int i);

    [DllImport("CesiumForUnityNative")]
    private static extern int reinteropFunctionCount();

    [Fact]
    public void InitializeHandsEveryCallbackOverInOrdinalOrder()
    {
        // 216 callbacks are expected, and the native table must hold the same number, each with a
        // nonzero pointer and no two alike.
        Assert.Equal(216, Names.Length);
        Assert.Equal(Names.Length, reinteropFunctionCount());
        IntPtr[] pointers = Enumerable.Range(0, Names.Length).Select(reinteropFunctionPointer).ToArray();
        Assert.DoesNotContain(IntPtr.Zero, pointers);
        Assert.Equal(Names.Length, pointers.Distinct().Count());
    }

    [Fact]
    public void RasterOverlaySettingsAndUnityMembers()
    {
        IntPtr ex = IntPtr.Zero;
        CesiumGeoJsonDocumentRasterOverlay component = new GameObject("Roads").AddComponent<CesiumGeoJsonDocumentRasterOverlay>();
        // Every component passed over goes as its own GCHandle pointer.
        IntPtr overlay = Make(component);
        // A blittable struct crosses by pointer both ways; get_defaultStyle writes its result into
        // back.
        CesiumVectorStyle style = new CesiumVectorStyle { lineWidth = 3.0f, lineColor = 0xFF0000FF };
        CesiumVectorStyle back;
        // The asset id below, 3000000000, does not fit in 32 bits, so its round trip shows the
        // full long crossing; enabled crosses as a byte, 0 for false.
        Set(Overlay + "Property_set_url", overlay, Make("https://example.com/a.geojson"));
        ((delegate* unmanaged[Cdecl]<IntPtr, long, IntPtr*, void>)Fn(Overlay + "Property_set_ionAssetID"))(overlay, 3000000000L, &ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, byte, IntPtr*, void>)Fn(Overlay + "Property_set_enabled"))(overlay, 0, &ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, CesiumVectorStyle*, IntPtr*, void>)Fn(Overlay + "Property_set_defaultStyle"))(overlay, &style, &ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, CesiumVectorStyle*, IntPtr*, void>)Fn(Overlay + "Property_get_defaultStyle"))(overlay, &back, &ex);

        Assert.Equal("https://example.com/a.geojson", Target(Call(Overlay + "Property_get_url", overlay)));
        Assert.Equal(3000000000L, ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, long>)Fn(Overlay + "Property_get_ionAssetID"))(overlay, &ex));
        Assert.Equal(0, ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, byte>)Fn(Overlay + "Property_get_enabled"))(overlay, &ex));
        Assert.Equal(style, back);
        // Members that come from Unity's Component and Object are reachable through the same
        // handle.
        Assert.Same(component.gameObject, Target(Call(Overlay + "Property_get_gameObject", overlay)));
        Assert.Equal("Roads", Target(Call(Overlay + "Property_get_name", overlay)));
        // Equality compares the objects behind two different handles to one component and returns
        // 1 for true.
        Assert.Equal(1, Flag(Overlay + "Callop_Equality_5bi2N6jTkaYVhpHPRxL2Wg", overlay, Make(component)));
        // NativeImplementation takes no exception slot.
        Assert.NotEqual(IntPtr.Zero, ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr>)Fn(Overlay + "Property_get_NativeImplementation"))(overlay));
        // ex collects failures from all the raw calls above; zero means none of them reported one.
        Assert.Equal(IntPtr.Zero, ex);
    }

    [Fact]
    public void GeoJsonDocumentIsParsedAndWalked()
    {
        IntPtr ex = IntPtr.Zero;
        const string text = @"{ ""type"": ""FeatureCollection"", ""features"": [
            { ""type"": ""Feature"", ""id"": 7, ""properties"": { ""name"": ""Tower"" }, ""geometry"": { ""type"": ""Point"", ""coordinates"": [8.5, 47.4, 410] } },
            { ""type"": ""Feature"", ""id"": ""r1"", ""geometry"": { ""type"": ""LineString"", ""coordinates"": [[8, 47], [9, 48]] } },
            { ""type"": ""Feature"", ""geometry"": { ""type"": ""Polygon"", ""coordinates"": [[[8, 47], [9, 47], [9, 48], [8, 47]]] } } ] }";
        // The document is constructed through its callback, and ParseInternal returns 1 when the
        // text parses.
        IntPtr document = ((delegate* unmanaged[Cdecl]<IntPtr*, IntPtr>)Fn("CesiumForUnity_CesiumGeoJsonDocument_Construct" + NoArgs))(&ex);
        Assert.Equal(1, Flag("CesiumForUnity_CesiumGeoJsonDocument_CallParseInternal___Vqb642IqFu5Ewkpazb09g", document, Make(text)));
        IntPtr root = Call("CesiumForUnity_CesiumGeoJsonDocument_CallGetRootObject" + NoArgs, document);
        Assert.Equal(CesiumGeoJsonObjectType.FeatureCollection, ObjectType(root));
        IntPtr features = Call("CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsFeatureCollection" + NoArgs, root);
        // Three features, read through the feature array callbacks.
        Assert.Equal(3, Length(Features, features));

        IntPtr point = Item(Features, features, 0);
        // The point geometry is written into this struct through a pointer.
        double3 position;
        ((delegate* unmanaged[Cdecl]<IntPtr, double3*, IntPtr*, void>)Fn("CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsPoint" + NoArgs))(Call("CesiumForUnity_CesiumGeoJsonFeature_CallGetGeometry" + NoArgs, point), &position, &ex);
        Assert.Equal(new double3(8.5, 47.4, 410), position);
        // A numeric id reads back through GetIdAsInteger, a string id through GetIdAsString.
        Assert.Equal(7L, ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, long>)Fn("CesiumForUnity_CesiumGeoJsonFeature_CallGetIdAsInteger" + NoArgs))(point, &ex));
        Assert.Equal("Tower", Target(Call("CesiumForUnity_CesiumGeoJsonFeature_CallGetStringProperty_MQ_NmmSVZudZNQqU8P2zAQ", point, Make("name"))));

        IntPtr line = Item(Features, features, 1);
        Assert.Equal("r1", Target(Call("CesiumForUnity_CesiumGeoJsonFeature_CallGetIdAsString" + NoArgs, line)));
        IntPtr lineString = Call("CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsLineString" + NoArgs, Call("CesiumForUnity_CesiumGeoJsonFeature_CallGetGeometry" + NoArgs, line));
        // The line string's points use the plain System.Array Length callback.
        Assert.Equal(2, Length("System_Array_", Call("CesiumForUnity_CesiumGeoJsonLineString_Property_get_points", lineString)));

        IntPtr polygon = Call("CesiumForUnity_CesiumGeoJsonObject_CallGetObjectAsPolygon" + NoArgs, Call("CesiumForUnity_CesiumGeoJsonFeature_CallGetGeometry" + NoArgs, Item(Features, features, 2)));
        IntPtr rings = Call("CesiumForUnity_CesiumGeoJsonPolygon_Property_get_rings", polygon);
        // The polygon has one ring, read through the line-string array callbacks, with four points
        // because the first point repeats to close it.
        Assert.Equal(1, Length(LineStrings, rings));
        Assert.Equal(4, Length("System_Array_", Call("CesiumForUnity_CesiumGeoJsonLineString_Property_get_points", Item(LineStrings, rings, 0))));
        Assert.Equal(IntPtr.Zero, ex);
    }

    [Fact]
    public void FeatureIdTextureWmtsAndHeaderEntriesStoreTheirFields()
    {
        IntPtr ex = IntPtr.Zero;
        // Constructed objects come back as handles, through which properties are then set and
        // read.
        IntPtr texture = ((delegate* unmanaged[Cdecl]<IntPtr*, IntPtr>)Fn("CesiumForUnity_CesiumFeatureIdTexture_Construct" + NoArgs))(&ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, long, IntPtr*, void>)Fn("CesiumForUnity_CesiumFeatureIdTexture_Property_set_featureCount"))(texture, 12, &ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, CesiumFeatureIdTextureStatus, IntPtr*, void>)Fn("CesiumForUnity_CesiumFeatureIdTexture_Property_set_status"))(texture, CesiumFeatureIdTextureStatus.ErrorInvalidTexture, &ex);
        Set("CesiumForUnity_CesiumFeatureIdTexture_Property_set_label", texture, Make("buildings"));
        Assert.Equal(12L, ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, long>)Fn("CesiumForUnity_CesiumFeatureIdTexture_Property_get_featureCount"))(texture, &ex));
        Assert.Equal(CesiumFeatureIdTextureStatus.ErrorInvalidTexture, ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, CesiumFeatureIdTextureStatus>)Fn("CesiumForUnity_CesiumFeatureIdTexture_Property_get_status"))(texture, &ex));
        Assert.Equal("buildings", Target(Call("CesiumForUnity_CesiumFeatureIdTexture_Property_get_label", texture)));

        CesiumWebMapTileServiceRasterOverlay wmts = new GameObject("Tiles").AddComponent<CesiumWebMapTileServiceRasterOverlay>();
        List<string> labels = new List<string> { "z0" };
        // Make(wmts) runs again for each call, so three different handles reach the same
        // component.
        Set("CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileMatrixSetLabels", Make(wmts), Make(labels));
        ((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr*, void>)Fn("CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_tileWidth"))(Make(wmts), 512, &ex);
        ((delegate* unmanaged[Cdecl]<IntPtr, byte, IntPtr*, void>)Fn("CesiumForUnity_CesiumWebMapTileServiceRasterOverlay_Property_set_specifyZoomLevels"))(Make(wmts), 2, &ex);
        // The list arrives as the same instance the test made.
        Assert.Same(labels, wmts.tileMatrixSetLabels);
        Assert.Equal(512, wmts.tileWidth);
        // The setter is given the byte 2, and specifyZoomLevels reads true.
        Assert.True(wmts.specifyZoomLevels);

        IntPtr header = Make(new CesiumUrlTemplateRasterOverlay.HeaderEntry());
        // Field callbacks read and write a field of the entry rather than a property.
        Set("CesiumForUnity_HeaderEntry_Field_set_Value", header, Make("Bearer abc"));
        Assert.Equal("Bearer abc", Target(Call("CesiumForUnity_HeaderEntry_Field_get_Value", header)));
        Assert.Equal(IntPtr.Zero, ex);
    }

    [Fact]
    public void PlatformStringCoroutineAndDownloadHandler()
    {
        IntPtr ex = IntPtr.Zero;
        // The enum value crosses as its own type and the string result comes back as a handle.
        IntPtr platform = ((delegate* unmanaged[Cdecl]<RuntimePlatform, IntPtr*, IntPtr>)Fn("CesiumForUnity_Helpers_CallToString__8pn__Nas4aiRxhf1NkpeKg"))(RuntimePlatform.LinuxPlayer, &ex);
        Assert.Equal("LinuxPlayer", Target(platform));

        int steps = 0;
        // The step function gets the coroutine and returns what to yield, or the coroutine itself
        // to end: calls 1 and 2 yield 1 and 2, call 3 returns the coroutine and MoveNext then
        // gives false.
        Func<object, object> step = coroutine => ++steps < 3 ? (object)steps : coroutine;
        IntPtr nativeCoroutine = Call("CesiumForUnity_NativeCoroutine_Construct_cIsazMJakk__Bsh3eD72HgQ", Make(step));
        System.Collections.IEnumerator enumerator = (System.Collections.IEnumerator)Target(Call("CesiumForUnity_NativeCoroutine_CallGetEnumerator" + NoArgs, nativeCoroutine));
        List<object> yielded = new List<object>();
        while (enumerator.MoveNext())
        {
            yielded.Add(enumerator.Current);
        }
        Assert.Equal(new object[] { 1, 2 }, yielded);

        IntPtr handler = ((delegate* unmanaged[Cdecl]<IntPtr*, IntPtr>)Fn("CesiumForUnity_NativeDownloadHandler_Construct" + NoArgs))(&ex);
        // The constructor callback yields a handle to a managed NativeDownloadHandler.
        Assert.IsType<NativeDownloadHandler>(Target(handler));
        Assert.NotEqual(IntPtr.Zero, ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr>)Fn("CesiumForUnity_NativeDownloadHandler_Property_get_NativeImplementation"))(handler));
        ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, void>)Fn("CesiumForUnity_NativeDownloadHandler_CallDispose" + NoArgs))(handler, &ex);
        Assert.Equal(IntPtr.Zero, ex);
    }

    [Fact]
    public void ActionsMadeFromNativeFunctions()
    {
        IntPtr ex = IntPtr.Zero;
        // CreateDelegate wraps a raw Cdecl function pointer in a managed Action and returns its
        // handle.
        var create = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr>)Fn("System_Action_CreateDelegate");
        var invoke = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, void>)Fn("System_Action_CallInvoke" + NoArgs);
        delegate* unmanaged[Cdecl]<void> function = &OnAction;
        // Two Actions over the same function.
        IntPtr first = create((IntPtr)function);
        IntPtr second = create((IntPtr)function);
        IntPtr both = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr>)Fn("System_Action_CombineDelegates"))(first, second);
        // Removing second from the two-call delegate leaves a delegate that calls once.
        IntPtr rest = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr>)Fn("System_Action_RemoveDelegate"))(both, second);
        int before = actionCalls;
        invoke(both, &ex);
        invoke(rest, &ex);
        // both calls OnAction twice and rest once: 3 calls in all.
        Assert.Equal(3, actionCalls - before);
        // rest equals first, while first and second compare unequal although they wrap the same
        // function.
        Assert.Equal(1, Flag("System_Action_Callop_Equality_a0RmOPC1vpOfulhhfnafBA", first, rest));
        Assert.Equal(1, Flag("System_Action_Callop_Inequality_a0RmOPC1vpOfulhhfnafBA", first, second));
        Assert.Equal(0, Flag("System_Action_Callop_Equality__iYzpyUo7S__gDd8L5jFzrg", both, rest));
        ((delegate* unmanaged[Cdecl]<IntPtr, void>)Fn("System_Action_DisposeDelegate"))(first);
        // After DisposeDelegate, invoking first adds no call, so the count stays at 3.
        invoke(first, &ex);
        Assert.Equal(3, actionCalls - before);

        // The generic Action hands its argument to the native function as a handle.
        delegate* unmanaged[Cdecl]<IntPtr, void> withArgument = &OnActionWithArgument;
        // The generic Action has its own callback set under another prefix.
        IntPtr documentAction = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr>)Fn("System_ActiontNi2k19__KqyBGbofpB9OHg_CreateDelegate"))((IntPtr)withArgument);
        CesiumGeoJsonDocument document = new CesiumGeoJsonDocument();
        ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr*, void>)Fn("System_ActiontNi2k19__KqyBGbofpB9OHg_CallInvoke_CeSyghvKou2Md_KVHN__BzA"))(documentAction, Make(document), &ex);
        // The native function received a handle to the very document passed in.
        Assert.Same(document, actionArgument);
        Assert.Equal(IntPtr.Zero, ex);
    }

    [Fact]
    public void ArraysOfTwoElementTypes()
    {
        // Arrays are built at a given size; elements are then set and read as handles.
        IntPtr lines = ((delegate* unmanaged[Cdecl]<int, IntPtr>)Fn(LineStrings + "Constructor_Size"))(2);
        IntPtr features = ((delegate* unmanaged[Cdecl]<int, IntPtr>)Fn(Features + "Constructor_Size"))(3);
        CesiumGeoJsonLineString lineString = new CesiumGeoJsonLineString();
        CesiumGeoJsonFeature feature = new CesiumGeoJsonFeature();
        ((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr, void>)Fn(LineStrings + "SetItem"))(lines, 1, Make(lineString));
        ((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr, void>)Fn(Features + "SetItem"))(features, 2, Make(feature));
        Assert.Equal(2, Length(LineStrings, lines));
        // Length also works through the plain System.Array callback, here on the feature array.
        Assert.Equal(3, Length("System_Array_", features));
        Assert.Same(lineString, Target(Item(LineStrings, lines, 1)));
        Assert.Same(feature, Target(Item(Features, features, 2)));
        // An element never set reads back as handle zero.
        Assert.Equal(IntPtr.Zero, Item(Features, features, 0));
    }

    [Fact]
    public void GeoreferenceBindings()
    {
        IntPtr ex = IntPtr.Zero;
        CesiumGeoreference component = new GameObject("Georeference").AddComponent<CesiumGeoreference>();
        // Origin at longitude 8.5, latitude 47.4 and 400 m height; the getters must give what the
        // component reports.
        component.SetOriginLongitudeLatitudeHeight(8.5, 47.4, 400.0);
        IntPtr georeference = Make(component);
        Assert.Equal(47.4, ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, double>)Fn("CesiumForUnity_CesiumGeoreference_Property_get_latitude"))(georeference, &ex));
        Assert.Equal(component.ecefZ, ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, double>)Fn("CesiumForUnity_CesiumGeoreference_Property_get_ecefZ"))(georeference, &ex));
        double4x4 matrix;
        ((delegate* unmanaged[Cdecl]<IntPtr, double4x4*, IntPtr*, void>)Fn("CesiumForUnity_CesiumGeoreference_Property_get_ecefToLocalMatrix"))(georeference, &matrix, &ex);
        // The 4×4 matrix is returned by writing through the pointer.
        Assert.Equal(component.ecefToLocalMatrix, matrix);
        Assert.Equal(component.originAuthority, ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, CesiumGeoreferenceOriginAuthority>)Fn("CesiumForUnity_CesiumGeoreference_Property_get_originAuthority"))(georeference, &ex));

        int calls = 0;
        System.Action listener = () => calls++;
        // The listener goes in through the add_changed callback, so the first MoveOrigin raises
        // it; after the remove callback the second MoveOrigin does not, leaving calls at 1.
        Set("CesiumForUnity_CesiumGeoreference_Calladd_changed_lHaT5LN6vSYwmLLE2__7bOw", georeference, Make(listener));
        ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, void>)Fn("CesiumForUnity_CesiumGeoreference_CallMoveOrigin" + NoArgs))(georeference, &ex);
        Set("CesiumForUnity_CesiumGeoreference_Callremove_changed_lHaT5LN6vSYwmLLE2__7bOw", georeference, Make(listener));
        ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, void>)Fn("CesiumForUnity_CesiumGeoreference_CallMoveOrigin" + NoArgs))(georeference, &ex);
        Assert.Equal(1, calls);
        Assert.Equal(IntPtr.Zero, ex);
    }

    [Fact]
    public void NullIsHandleZero()
    {
        IntPtr ex = IntPtr.Zero;
        // Creating or copying from handle zero gives zero, and freeing zero reports no failure.
        Assert.Equal(IntPtr.Zero, Call(Handles + "CallCreateHandle_vjOnn8y5DjvqKs3467vAJQ", IntPtr.Zero));
        Assert.Equal(IntPtr.Zero, Call(Handles + "CallCopyHandle_Lk0gUmdC13dRVZ_MAT71eg", IntPtr.Zero));
        ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, void>)Fn(Handles + "CallFreeHandle_Lk0gUmdC13dRVZ_MAT71eg"))(IntPtr.Zero, &ex);
        // A component with no document set returns handle zero.
        Assert.Equal(IntPtr.Zero, Call(Overlay + "Property_get_document", Make(new GameObject("Empty").AddComponent<CesiumGeoJsonDocumentRasterOverlay>())));
        Assert.Equal(IntPtr.Zero, ex);
    }

    [Fact]
    public void CopiesOutliveTheFreedHandleAndFreedHandlesNoLongerHoldTheObject()
    {
        // The handles live in a separate non-inlined method, so no local here keeps the object
        // reachable.
        WeakReference weak = CopyAndFree();
        // Collect, run finalizers and collect again, so objects released by finalizers are gone
        // too.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
        // Once all three handles are freed, nothing holds the object any more.
        Assert.False(weak.IsAlive);
    }

    [Fact]
    public void FailuresComeBackThroughReinteropException()
    {
        IntPtr ex = IntPtr.Zero;
        IntPtr header = Make(new CesiumUrlTemplateRasterOverlay.HeaderEntry());
        // Reading an overlay property through a HeaderEntry handle fails the cast: the result is
        // zero and ex holds an InvalidCastException.
        IntPtr url = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, IntPtr>)Fn(Overlay + "Property_get_url"))(header, &ex);
        Assert.Equal(IntPtr.Zero, url);
        Assert.IsType<InvalidCastException>(Target(ex));

        // ex is reset so the next check sees only what this call reports.
        ex = IntPtr.Zero;
        ((delegate* unmanaged[Cdecl]<IntPtr*, void>)Fn("CesiumForUnity_TestReinterop_CallThrowAnException" + NoArgs))(&ex);
        Assert.IsAssignableFrom<Exception>(Target(ex));

        // A ReinteropException built from native code carries the message passed to it.
        IntPtr raised = Call("Reinterop_ReinteropException_Construct_XwA9a8yCTL1RNh1m2OT3bA", Make("native failure"));
        Assert.Equal("native failure", Target(Call("Reinterop_ReinteropException_Property_get_Message", raised)));
    }

    /// <summary>
    /// NoInlining keeps this frame, and with it the local value, apart from the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static WeakReference CopyAndFree()
    {
        IntPtr ex = IntPtr.Zero;
        object value = new object();
        IntPtr handle = Make(value);
        IntPtr created = Call(Handles + "CallCreateHandle_vjOnn8y5DjvqKs3467vAJQ", handle);
        IntPtr copy = Call(Handles + "CallCopyHandle_Lk0gUmdC13dRVZ_MAT71eg", created);
        var free = (delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, void>)Fn(Handles + "CallFreeHandle_Lk0gUmdC13dRVZ_MAT71eg");
        // CreateHandle and CopyHandle each give a new handle, so all three pointers differ.
        Assert.Equal(3, new[] { handle, created, copy }.Distinct().Count());
        free(handle, &ex);
        free(created, &ex);
        // With the first two handles freed, the copy still reaches the object.
        Assert.Same(value, Target(copy));
        free(copy, &ex);
        Assert.Equal(IntPtr.Zero, ex);
        return new WeakReference(value);
    }

    /// <summary>
    /// Callable only through a function pointer; counts every native call.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
    private static void OnAction()
    {
        actionCalls++;
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
    private static void OnActionWithArgument(IntPtr argument)
    {
        // Turns the handle back into its object so the test can compare identity.
        actionArgument = Target(argument);
    }

    // The player start, then the callback names in the order of the native table.
    private static string[] HandOver()
    {
        // The assembly holding the callbacks; running its runtime initialize methods lets the
        // initializer hand the pointers over before any lookup.
        Assembly callbacks = Assembly.Load("CsvVisualizer");
        UnityEngine.Application.RunRuntimeInitializeMethods(callbacks);
        // The native table order is taken to be the ordinal sort of the callback method names, and
        // Fn relies on that position.
        return callbacks.GetType("Reinterop.ReinteropInitializer")
            .GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
            .Where(method => method.IsDefined(typeof(AOT.MonoPInvokeCallbackAttribute), false))
            .Select(method => method.Name)
            .OrderBy(name => name, StringComparer.Ordinal)
            .ToArray();
    }

    private static IntPtr Fn(string name)
    {
        int index = Array.IndexOf(Names, name);
        // An unknown name fails the test with the name as its message instead of passing index -1
        // to the library.
        Assert.True(index >= 0, name);
        return reinteropFunctionPointer(index);
    }

    // A handle as native code holds it: a GCHandle as an IntPtr; the tests do not free theirs.
    private static IntPtr Make(object value)
    {
        return GCHandle.ToIntPtr(GCHandle.Alloc(value));
    }

    private static object Target(IntPtr handle)
    {
        // Handle zero reads as null.
        return handle == IntPtr.Zero ? null : GCHandle.FromIntPtr(handle).Target;
    }

    private static IntPtr Call(string name, IntPtr thiz)
    {
        // Each helper passes a fresh exception slot and asserts it stays zero, so a failing
        // callback fails the test at that call.
        IntPtr ex = IntPtr.Zero;
        IntPtr result = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, IntPtr>)Fn(name))(thiz, &ex);
        Assert.Equal(IntPtr.Zero, ex);
        return result;
    }

    private static IntPtr Call(string name, IntPtr thiz, IntPtr argument)
    {
        IntPtr ex = IntPtr.Zero;
        IntPtr result = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr*, IntPtr>)Fn(name))(thiz, argument, &ex);
        Assert.Equal(IntPtr.Zero, ex);
        return result;
    }

    /// <summary>
    /// For callbacks that take one handle argument and return nothing, such as setters and event
    /// add and remove.
    /// </summary>
    private static void Set(string name, IntPtr thiz, IntPtr value)
    {
        IntPtr ex = IntPtr.Zero;
        ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr*, void>)Fn(name))(thiz, value, &ex);
        Assert.Equal(IntPtr.Zero, ex);
    }

    /// <summary>
    /// Boolean results come back as a byte, 1 for true.
    /// </summary>
    private static byte Flag(string name, IntPtr x, IntPtr y)
    {
        IntPtr ex = IntPtr.Zero;
        byte result = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr*, byte>)Fn(name))(x, y, &ex);
        Assert.Equal(IntPtr.Zero, ex);
        return result;
    }

    /// <summary>
    /// Array callbacks are named prefix plus member, so one helper serves each element type.
    /// </summary>
    private static int Length(string array, IntPtr thiz)
    {
        IntPtr ex = IntPtr.Zero;
        int result = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int>)Fn(array + "Property_get_Length"))(thiz, &ex);
        Assert.Equal(IntPtr.Zero, ex);
        return result;
    }

    private static IntPtr Item(string array, IntPtr thiz, int index)
    {
        IntPtr ex = IntPtr.Zero;
        // The index crosses as an int and the element comes back as a handle, zero where nothing
        // was set.
        IntPtr result = ((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr*, IntPtr>)Fn(array + "Property_get_Item"))(thiz, index, &ex);
        Assert.Equal(IntPtr.Zero, ex);
        return result;
    }

    private static CesiumGeoJsonObjectType ObjectType(IntPtr geoJsonObject)
    {
        IntPtr ex = IntPtr.Zero;
        // The object type crosses as the enum itself.
        CesiumGeoJsonObjectType result = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, CesiumGeoJsonObjectType>)Fn("CesiumForUnity_CesiumGeoJsonObject_CallGetObjectType" + NoArgs))(geoJsonObject, &ex);
        Assert.Equal(IntPtr.Zero, ex);
        return result;
    }
}
