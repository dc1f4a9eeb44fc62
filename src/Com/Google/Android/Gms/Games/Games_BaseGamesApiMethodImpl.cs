/*
 * Wraps the Java Games$BaseGamesApiMethodImpl class, either adopting an existing Java object
 * pointer or creating a new instance bound to a given API client.
 */
using System;
using UnityEngine;

namespace Com.Google.Android.Gms.Games
{
	public class Games_BaseGamesApiMethodImpl<R> : global::Google.Developers.JavaObjWrapper where R : global::Com.Google.Android.Gms.Common.Api.Result
	{
		private const string CLASS_NAME = "com/google/android/gms/games/Games$BaseGamesApiMethodImpl";
		public Games_BaseGamesApiMethodImpl(IntPtr ptr) : base(ptr){
		}

		public Games_BaseGamesApiMethodImpl(global::Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1) : base()
		{
			CreateInstance(CLASS_NAME, new object[]{arg_GoogleApiClient_1});
		}
	}
}
