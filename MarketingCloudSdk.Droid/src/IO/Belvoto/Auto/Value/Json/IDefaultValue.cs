/*
 * Binds a Java annotation to C#, whose elements appear as parameterless methods.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang.Annotation;
using Java.Lang;

namespace IO.Belvoto.Auto.Value.Json
{
    /// <java-name>io/belvoto/auto/value/json/DefaultValue</java-name>
    [Register("io/belvoto/auto/value/json/DefaultValue", "", "IO.Belvoto.Auto.Value.Json.IDefaultValueInvoker")]
    public interface IDefaultValue : IAnnotation
    {

        /// <summary>
        /// Maps to Java element a; the ()Ljava/lang/String; descriptor means no parameters and a
        /// string result.
        /// </summary>
        [Register("a", "()Ljava/lang/String;", "GetAHandler:IO.Belvoto.Auto.Value.Json.IDefaultValueInvoker, MarketingCloudSdk.Droid")]
        string A();

    }
}
