/*
 * Binds a generic Java interface to C#; JavaTypeParameters records its type parameter T, which
 * this binding does not carry as a C# generic.
 */
using Android.Runtime;
using Java.Interop;
using Org.Json;
using Java.Lang;

namespace IO.Belvoto.Auto.Value.Json
{
    /// <java-name>io/belvoto/auto/value/json/JsonTypeAdapter</java-name>
    [Register("io/belvoto/auto/value/json/JsonTypeAdapter", "", "IO.Belvoto.Auto.Value.Json.IJsonTypeAdapterInvoker")]
    [global::Java.Interop.JavaTypeParameters(new global::System.String[] { "T" })]
    public interface IJsonTypeAdapter : IJavaObject
    {

        // The descriptor takes a JSONObject, a string and a Java Object and returns void, so any
        // Java object can be passed last.
        [Register("a", "(Lorg/json/JSONObject;Ljava/lang/String;Ljava/lang/Object;)V", "GetA_Lorg_json_JSONObject_Ljava_lang_String_Ljava_lang_Object_Handler:IO.Belvoto.Auto.Value.Json.IJsonTypeAdapterInvoker, MarketingCloudSdk.Droid")]
        void A(JSONObject p0, string p1, Object p2);

        // Takes a JSONObject and a string and returns Java.Lang.Object, so callers must cast to
        // the type they expect.
        [Register("b", "(Lorg/json/JSONObject;Ljava/lang/String;)Ljava/lang/Object;", "GetB_Lorg_json_JSONObject_Ljava_lang_String_Handler:IO.Belvoto.Auto.Value.Json.IJsonTypeAdapterInvoker, MarketingCloudSdk.Droid")]
        Object B(JSONObject p0, string p1);
    }
}
