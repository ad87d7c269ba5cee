// Stand-in for the scanner SDK's Java interfaces and camera class (com.fenlaria.reader.livescanner.sdk),
// which the binding copy in 002 names (their invokers/implementors are there) but does not hold. Plain.
using System;
using Android.Runtime;

namespace Com.Fenlaria.Reader.Livescanner.Sdk
{
    [Register ("com/fenlaria/reader/livescanner/sdk/KEventListener", "", "Com.Fenlaria.Reader.Livescanner.Sdk.IKEventListenerInvoker")]
    public interface IKEventListener : IJavaObject
    {
        void OnContinueRendaliaRecognition (string p0);
        void OnError (Java.Lang.Exception p0);
        void OnImageNotRecognized (KEvent p0);
        void OnImageRecognized (KEvent p0);
        void OnInfo (string p0);
        void OnPauseRendaliaRecognition (string p0);
    }
}

namespace Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers
{
    [Register ("com/fenlaria/reader/livescanner/sdk/recognizers/Recognizer", "", "Com.Fenlaria.Reader.Livescanner.Sdk.Recognizers.IRecognizerInvoker")]
    public interface IRecognizer : IJavaObject
    {
        Search.Search Recognize (byte [] p0, int p1, int p2);
    }
}

namespace Com.Fenlaria.Reader.Livescanner.Sdk.Responses
{
    [Register ("com/fenlaria/reader/livescanner/sdk/responses/Response", "", "Com.Fenlaria.Reader.Livescanner.Sdk.Responses.IResponseInvoker")]
    public interface IResponse : IJavaObject
    {
        KInfo Info { get; }
        bool IsRecognized { get; }
        string Title { get; }
    }
}

namespace Com.Fenlaria.Reader.Livescanner.Sdk.Camera
{
    [Register ("com/fenlaria/reader/livescanner/sdk/camera/CameraManager", DoNotGenerateAcw = true)]
    public class CameraManager : Java.Lang.Object
    {
        protected CameraManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
