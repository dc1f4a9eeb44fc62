/*
 * Lets C# code receive Java ResultCallback results. Java calls onResult, which forwards to the
 * abstract OnResult a subclass implements. For a raw Java object, an R is built by reflection from
 * a constructor taking the object pointer, or else from a parameterless constructor filled by
 * marshalling from that pointer.
 */
using System;
using UnityEngine;
using Google.Developers;

namespace Com.Google.Android.Gms.Common.Api
{
	public abstract class ResultCallbackProxy<R> : JavaInterfaceProxy, ResultCallback<R> where R : Result
	{
		private const string CLASS_NAME = "com/google/android/gms/common/api/ResultCallback";
		public abstract void OnResult(R arg_Result_1);

		public ResultCallbackProxy() : base(CLASS_NAME){
		}

		public void onResult(R arg_Result_1)
		{
			OnResult(arg_Result_1);
		}

		//.NET cannot directly create Generic instance, so the reflection is needed. 
		public void onResult(AndroidJavaObject arg_Result_1)
		{
			IntPtr ptr = arg_Result_1.GetRawObject();
			// Looks for a constructor on R that takes a single IntPtr.
			System.Reflection.ConstructorInfo constructorInfo = typeof(R).GetConstructor (new Type[]{ptr.GetType()});
			R r;
			if (constructorInfo != null) {
				r = (R)constructorInfo.Invoke (new object[]{ptr});
			} else {
				r = (R)typeof(R).GetConstructor (new Type[]{}).Invoke (new object[]{});
				System.Runtime.InteropServices.Marshal.PtrToStructure (ptr, r);
			}
			OnResult (r);
		}
	}
}
