/*
 * Exposes the Java editor nested in the registration manager to C# as an interface bound through
 * the Android runtime: each Register attribute pairs a member with its Java name, its JNI
 * signature and a connector string naming the handler used when Java calls into a managed
 * implementation. Every member except Commit returns IRegistrationManagerEditor, so tag,
 * attribute, contact key and signed string edits can be written as one chain that ends in Commit.
 * The plural tag and attribute methods each have an Iterable overload and a params array overload,
 * and their descriptors keep each one bound to its own Java overload.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Salesforce.Marketingcloud.Registration
{
    /// <java-name>com/salesforce/marketingcloud/registration/RegistrationManager$Editor</java-name>
    [Register("com/salesforce/marketingcloud/registration/RegistrationManager$Editor", "", "Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker")]
    public interface IRegistrationManagerEditor : IJavaObject
    {

        /// <java-name>addTag</java-name>
        [Register("addTag", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetAddTag_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor AddTag(string p0);

        /// <java-name>addTags</java-name>
        [Register("addTags", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetAddTags_Ljava_lang_Iterable_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor AddTags(IIterable p0);

        /// <java-name>addTags</java-name>
        [Register("addTags", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetAddTags_arrayLjava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor AddTags(params string[] p0);

        /// <java-name>clearAttribute</java-name>
        [Register("clearAttribute", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearAttribute_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor ClearAttribute(string p0);

        /// <java-name>clearAttributes</java-name>
        [Register("clearAttributes", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearAttributes_Ljava_lang_Iterable_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor ClearAttributes(IIterable p0);

        /// <java-name>clearAttributes</java-name>
        [Register("clearAttributes", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearAttributes_arrayLjava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor ClearAttributes(params string[] p0);

        /// <java-name>clearTags</java-name>
        [Register("clearTags", "()Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearTagsHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor ClearTags();

        /// <summary>
        /// The ()Z descriptor means Commit takes no arguments and returns a Java boolean, which the
        /// binding marshals to a C# bool. It is the only member here whose result is not another
        /// editor, so nothing can be chained after it and it must be the last call in a chain. The
        /// true or false value comes from the Java side, and this interface does not define what
        /// each means, so callers should check it rather than assume the edits went through.
        /// GetCommitHandler in the connector string is how a Java call to commit reaches a managed
        /// class that implements this interface.
        /// </summary>
        [Register("commit", "()Z", "GetCommitHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        bool Commit();

        /// <java-name>removeTag</java-name>
        [Register("removeTag", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetRemoveTag_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor RemoveTag(string p0);

        /// <java-name>removeTags</java-name>
        [Register("removeTags", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetRemoveTags_Ljava_lang_Iterable_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor RemoveTags(IIterable p0);

        /// <java-name>removeTags</java-name>
        [Register("removeTags", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetRemoveTags_arrayLjava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor RemoveTags(params string[] p0);

        /// <java-name>setAttribute</java-name>
        [Register("setAttribute", "(Lcom/salesforce/marketingcloud/registration/Attribute;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetAttribute_Lcom_salesforce_marketingcloud_registration_Attribute_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor SetAttribute(global::Com.Salesforce.Marketingcloud.Registration.Attribute p0);

        /// <java-name>setAttribute</java-name>
        [Register("setAttribute", "(Ljava/lang/String;Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetAttribute_Ljava_lang_String_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor SetAttribute(string p0, string p1);

        /// <java-name>setAttributes</java-name>
        [Register("setAttributes", "([Lcom/salesforce/marketingcloud/registration/Attribute;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetAttributes_arrayLcom_salesforce_marketingcloud_registration_Attribute_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor SetAttributes(params global::Com.Salesforce.Marketingcloud.Registration.Attribute[] p0);

        /// <java-name>setAttributes</java-name>
        [Register("setAttributes", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetAttributes_Ljava_lang_Iterable_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor SetAttributes(IIterable p0);

        /// <java-name>setContactKey</java-name>
        [Register("setContactKey", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetContactKey_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor SetContactKey(string p0);

        /// <java-name>setSignedString</java-name>
        [Register("setSignedString", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetSignedString_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, MarketingCloudSdk.Droid")]
        IRegistrationManagerEditor SetSignedString(string p0);

    }
}
