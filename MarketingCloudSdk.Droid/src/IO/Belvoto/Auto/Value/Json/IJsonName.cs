/*
 * Binds a Java annotation to C#, exposing its one element as a method.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Lang.Annotation;

namespace IO.Belvoto.Auto.Value.Json
{

    /// <java-name>io/belvoto/auto/value/json/JsonName</java-name>
    [Register("io/belvoto/auto/value/json/JsonName", "", "IO.Belvoto.Auto.Value.Json.IJsonNameInvoker")]
    public interface IJsonName : IAnnotation
    {

        /// <summary>
        /// Maps to element a; ()Ljava/lang/String; means no parameters and a string result.
        /// </summary>
        [Register("a", "()Ljava/lang/String;", "GetAHandler:IO.Belvoto.Auto.Value.Json.IJsonNameInvoker, MarketingCloudSdk.Droid")]
        string A();

    }
}
