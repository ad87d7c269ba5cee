/*
 * Implements IKEventListener by turning each of its six callbacks into a .NET event. Each callback
 * wraps its argument in the matching EventArgs class and invokes the handler field of the same
 * name, passing the sender fixed at construction. A callback whose handler field is null does
 * nothing. __IsEmpty reports whether any handler field has been set.
 */
using System;
using Android.Runtime;

namespace Com.Fenlaria.Reader.Livescanner.Sdk
{
    /// <summary>
    /// The Register attribute gives the Java class name that backs this peer; the same name is
    /// passed to StartCreateInstance in the constructor.
    /// </summary>
    [global::Android.Runtime.Register ("mono/com/fenlaria/reader/livescanner/sdk/KEventListenerImplementor")]
    internal sealed class IKEventListenerImplementor : global::Java.Lang.Object, global::Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListener
    {
        /// <summary>
        /// Passed as the sender argument to every handler; set once in the constructor and never
        /// changed.
        /// </summary>
        object sender;

        /// <summary>
        /// StartCreateInstance creates the Java instance with the no-argument signature "()V", and
        /// the base constructor takes ownership of that local reference. FinishCreateInstance has
        /// to come after the base constructor, because only then does Handle exist to finish
        /// construction on.
        /// </summary>
        public IKEventListenerImplementor (object sender) : 
                base (
                    global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/fenlaria/reader/livescanner/sdk/KEventListenerImplementor", "()V"),
                    JniHandleOwnership.TransferLocalRef) 
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
            this.sender = sender;
        }

        public EventHandler<global::Com.Fenlaria.Reader.Livescanner.Sdk.ContinueRendaliaRecognitionEventArgs> OnContinueRendaliaRecognitionHandler; 
        public void OnContinueRendaliaRecognition (string p0)
        {
            // The handler is copied to a local first, so the delegate that is null-checked is the
            // same one that is invoked, even if the field is changed in between. Each of the other
            // callbacks uses the same step.
            var __h = OnContinueRendaliaRecognitionHandler;
            if (__h != null)
                __h (sender, new global::Com.Fenlaria.Reader.Livescanner.Sdk.ContinueRendaliaRecognitionEventArgs (p0));
        }

        public EventHandler<global::Com.Fenlaria.Reader.Livescanner.Sdk.ErrorEventArgs> OnErrorHandler; 
        public void OnError (global::Java.Lang.Exception p0)
        {
            var __h = OnErrorHandler;
            if (__h != null)
                __h (sender, new global::Com.Fenlaria.Reader.Livescanner.Sdk.ErrorEventArgs (p0));
        }

        public EventHandler<global::Com.Fenlaria.Reader.Livescanner.Sdk.ImageNotRecognizedEventArgs> OnImageNotRecognizedHandler; 
        public void OnImageNotRecognized (global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent p0)
        {
            var __h = OnImageNotRecognizedHandler;
            if (__h != null)
                __h (sender, new global::Com.Fenlaria.Reader.Livescanner.Sdk.ImageNotRecognizedEventArgs (p0));
        }

        public EventHandler<global::Com.Fenlaria.Reader.Livescanner.Sdk.ImageRecognizedEventArgs> OnImageRecognizedHandler; 
        public void OnImageRecognized (global::Com.Fenlaria.Reader.Livescanner.Sdk.KEvent p0)
        {
            var __h = OnImageRecognizedHandler;
            if (__h != null)
                __h (sender, new global::Com.Fenlaria.Reader.Livescanner.Sdk.ImageRecognizedEventArgs (p0));
        }

        public EventHandler<global::Com.Fenlaria.Reader.Livescanner.Sdk.InfoEventArgs> OnInfoHandler; 
        public void OnInfo (string p0)
        {
            var __h = OnInfoHandler;
            if (__h != null)
                __h (sender, new global::Com.Fenlaria.Reader.Livescanner.Sdk.InfoEventArgs (p0));
        }

        public EventHandler<global::Com.Fenlaria.Reader.Livescanner.Sdk.PauseRendaliaRecognitionEventArgs> OnPauseRendaliaRecognitionHandler; 
        public void OnPauseRendaliaRecognition (string p0)
        {
            var __h = OnPauseRendaliaRecognitionHandler;
            if (__h != null)
                __h (sender, new global::Com.Fenlaria.Reader.Livescanner.Sdk.PauseRendaliaRecognitionEventArgs (p0));
        }

        /// <summary>
        /// Returns true only when all six handler fields are null. For example, setting only
        /// OnInfoHandler makes it return false.
        /// </summary>
        internal static bool __IsEmpty (IKEventListenerImplementor value)
        {
            return value.OnContinueRendaliaRecognitionHandler == null && value.OnErrorHandler == null && value.OnImageNotRecognizedHandler == null && value.OnImageRecognizedHandler == null && value.OnInfoHandler == null && value.OnPauseRendaliaRecognitionHandler == null;
        }
    }
}
