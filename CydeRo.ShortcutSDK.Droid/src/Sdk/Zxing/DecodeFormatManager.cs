/*
 * Exposes four static Java Collection fields of DecodeFormatManager as managed ICollection values.
 * Every property read fetches its field again through JNI and wraps the returned reference. The
 * class itself has only a protected handle constructor, so the static properties are its managed
 * surface.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;
using Java.Interop;


	namespace Com.Fenlaria.Reader.Livescanner.Sdk.Zxing {
		[global::Android.Runtime.Register ("com/fenlaria/reader/livescanner/sdk/zxing/DecodeFormatManager", DoNotGenerateAcw=true)]
		public class DecodeFormatManager : global::Java.Lang.Object {
			[Register ("DATA_MATRIX_FORMATS")]
			public static global::System.Collections.ICollection DataMatrixFormats {
				// Each read performs a new static field lookup and returns a new wrapper that owns
				// the returned local reference; store the result to avoid repeating the JNI work.
				get { return global::Android.Runtime.JavaCollection.FromJniHandle (_members.StaticFields.GetObjectValue ("DATA_MATRIX_FORMATS.Ljava/util/Collection;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("ONE_D_FORMATS")]
			public static global::System.Collections.ICollection OneDFormats {
				get { return global::Android.Runtime.JavaCollection.FromJniHandle (_members.StaticFields.GetObjectValue ("ONE_D_FORMATS.Ljava/util/Collection;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("PRODUCT_FORMATS")]
			public static global::System.Collections.ICollection ProductFormats {
				get { return global::Android.Runtime.JavaCollection.FromJniHandle (_members.StaticFields.GetObjectValue ("PRODUCT_FORMATS.Ljava/util/Collection;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("QR_CODE_FORMATS")]
			public static global::System.Collections.ICollection QrCodeFormats {
				get { return global::Android.Runtime.JavaCollection.FromJniHandle (_members.StaticFields.GetObjectValue ("QR_CODE_FORMATS.Ljava/util/Collection;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Only wraps an existing Java object; managed code has no public way to create one.
			/// </summary>
			protected DecodeFormatManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Resolves the Java class by name, and each static field read above goes through it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/fenlaria/reader/livescanner/sdk/zxing/DecodeFormatManager", typeof (DecodeFormatManager));
		}
	}
