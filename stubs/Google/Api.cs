// Stand-in for the Google Play Games plugin's Java interop (Com.Google.Android.Gms.Common.Api): the result and callback
// interfaces and the API client wrapper.
using System;
using Google.Developers;

namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
    }

    public interface ResultCallback<R> where R : Result
    {
        void onResult(R result);
    }

    public class GoogleApiClient : JavaObjWrapper
    {
        public GoogleApiClient(IntPtr rawObject) : base(rawObject)
        {
        }
    }
}
