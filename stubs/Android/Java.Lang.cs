// Stand-in for Android's Java.Lang (Mono.Android): only the types and members the app calls.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        /// <summary>
        /// Handles here are counters into a table that never lets objects go; in Mono.Android they
        /// are JNI references, and Dispose frees the Java peer, which this stub's Dispose does not.
        /// </summary>
        static readonly Dictionary<IntPtr, Object> Live = new Dictionary<IntPtr, Object>();
        static long _lastHandle;
        IntPtr _handle;
        internal object Value;

        /// <summary>
        /// Given out on first use; the object stays reachable through it, as on a device.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                lock (Live)
                {
                    if (_handle == IntPtr.Zero)
                    {
                        _handle = new IntPtr(++_lastHandle);
                        Live[_handle] = this;
                    }
                    return _handle;
                }
            }
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            lock (Live)
                return Live.TryGetValue(handle, out var value) ? (T)(object)value : null;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public T[] ToArray<T>()
        {
            return (T[])Value;
        }

        public override string ToString()
        {
            return Value == null ? base.ToString() : Value.ToString();
        }

        public static implicit operator Object(int value) => new Object { Value = value };

        public static implicit operator Object(long value) => new Object { Value = value };

        public static implicit operator Object(string value) => new Object { Value = value };

        public static implicit operator Object(string[] value) => new Object { Value = value };
    }

    public class Integer : Object
    {
        public Integer(int value)
        {
            Value = value;
        }

        public static explicit operator int(Integer value) => (int)value.Value;
    }

    public interface ICharSequence
    {
    }

    internal class CharSequence : Object, ICharSequence
    {
        public CharSequence(string value)
        {
            Value = value;
        }
    }
}
