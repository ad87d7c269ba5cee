// Stand-in for the per-assembly `_JniMarshal_*` delegates that the Xamarin.Android binding generator
// emits beside binding code (missing from the copies of 002 and 004). Name: P = IntPtr (JNIEnv*, this),
// L = object handle, I = int, J = long, F = float, Z = bool, V = void; the part after `_` is the return.
using System;

public delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
public delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
public delegate int _JniMarshal_PP_I (IntPtr jnienv, IntPtr klass);
public delegate long _JniMarshal_PP_J (IntPtr jnienv, IntPtr klass);
public delegate float _JniMarshal_PP_F (IntPtr jnienv, IntPtr klass);
public delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
public delegate IntPtr _JniMarshal_PPI_L (IntPtr jnienv, IntPtr klass, int p0);
public delegate void _JniMarshal_PPJ_V (IntPtr jnienv, IntPtr klass, long p0);
public delegate void _JniMarshal_PPZ_V (IntPtr jnienv, IntPtr klass, bool p0);
public delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
public delegate bool _JniMarshal_PPL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0);
public delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
public delegate void _JniMarshal_PPLI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
public delegate bool _JniMarshal_PPLL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
public delegate IntPtr _JniMarshal_PPLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
public delegate IntPtr _JniMarshal_PPLII_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, int p2);
public delegate IntPtr _JniMarshal_PPLLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
public delegate IntPtr _JniMarshal_PPLIIL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, int p2, IntPtr p3);
public delegate void _JniMarshal_PPLLZL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, bool p2, IntPtr p3);
