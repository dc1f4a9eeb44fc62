/*
 * Checks how the Android result callback proxy turns a raw Java object into a typed result before
 * calling OnResult. A result type with an IntPtr constructor is built from the pointer. Any other
 * type is read from the memory the pointer addresses.
 */
using System;
using System.Runtime.InteropServices;
using Com.Google.Android.Gms.Common.Api;
using UnityEngine;
using Xunit;

public class InteropTests
{
    private class Wrapped : Result
    {
        public readonly IntPtr Pointer;

        public Wrapped(IntPtr pointer)
        {
            Pointer = pointer;
        }
    }

    /// <summary>
    /// Sequential layout lets the int at the pointer land in Code.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private class Status : Result
    {
        public int Code;
    }

    private class Callback<R> : ResultCallbackProxy<R> where R : Result
    {
        public R Received;

        public override void OnResult(R result)
        {
            Received = result;
        }
    }

    [Fact]
    public void JavaResultIsBuiltFromItsRawPointerAndHandedToOnResult()
    {
        var callback = new Callback<Wrapped>();
        callback.onResult(new AndroidJavaObject(new IntPtr(42)));
        Assert.Equal(new IntPtr(42), callback.Received.Pointer);
    }

    [Fact]
    public void ResultWithoutPointerConstructorIsCopiedFromTheJavaMemory()
    {
        // The allocated int is freed in finally, even when an assertion throws.
        var memory = Marshal.AllocHGlobal(sizeof(int));
        try
        {
            Marshal.WriteInt32(memory, 7);
            var callback = new Callback<Status>();
            callback.onResult(new AndroidJavaObject(memory));
            Assert.Equal(7, callback.Received.Code);
        }
        finally
        {
            Marshal.FreeHGlobal(memory);
        }
    }
}
