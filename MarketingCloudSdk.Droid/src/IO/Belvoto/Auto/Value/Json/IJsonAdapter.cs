/*
 * Binds a Java annotation to C#; its single element is exposed as a method.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Lang.Annotation;

namespace IO.Belvoto.Auto.Value.Json
{
    /// <java-name>io/belvoto/auto/value/json/JsonAdapter</java-name>
    [Register("io/belvoto/auto/value/json/JsonAdapter", "", "IO.Belvoto.Auto.Value.Json.IJsonAdapterInvoker")]
    public interface IJsonAdapter : IAnnotation
    {
        /// <summary>
        /// Maps to Java element a; the ()Ljava/lang/Class; descriptor yields a Java Class object.
        /// </summary>
        [Register("a", "()Ljava/lang/Class;", "GetAHandler:IO.Belvoto.Auto.Value.Json.IJsonAdapterInvoker, MarketingCloudSdk.Droid")]
        Class A();
    }
}
