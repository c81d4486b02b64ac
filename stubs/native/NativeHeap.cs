// Stands in for the native engine (not available): its heap and the state its objects keep.
// Part of the plain stand-in of the engine under stubs/native.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

/// <summary>
/// Zeroed blocks for the engine's allocations, and a per-object value store: a setter stores its
/// value under the object's pointer, the matching getter reads it back, and an object never set
/// answers the neutral default. A released block forgets its values.
/// </summary>
internal static unsafe class NativeHeap
{
	private static readonly HashSet<IntPtr> blocks = new HashSet<IntPtr>();
	private static readonly Dictionary<(IntPtr, string, long), object> values = new Dictionary<(IntPtr, string, long), object>();

	/// <summary>An empty C string, the answer to a name query.</summary>
	public static readonly sbyte* Empty = (sbyte*)New(1);

	public static void* New(ulong size)
	{
		IntPtr p = Marshal.AllocHGlobal((IntPtr)(long)Math.Max(size, 1));
		for (ulong i = 0; i < size; i++)
			((byte*)p)[i] = 0;
		lock (values)
			blocks.Add(p);
		return (void*)p;
	}

	/// <summary>Frees a block made by New, after forgetting its values.</summary>
	public static void Delete(void* p)
	{
		if (p == null)
			return;
		bool own;
		lock (values)
		{
			Forget(p);
			own = blocks.Remove((IntPtr)p);
		}
		if (own)
			Marshal.FreeHGlobal((IntPtr)p);
	}

	public static void Forget(void* p)
	{
		lock (values)
			foreach (var key in values.Keys.Where(k => k.Item1 == (IntPtr)p).ToList())
				values.Remove(key);
	}

	public static void Set(void* p, string key, object value, long i = 0)
	{
		lock (values)
			values[((IntPtr)p, key, i)] = value;
	}

	public static T Get<T>(void* p, string key, long i = 0)
	{
		lock (values)
			return values.TryGetValue(((IntPtr)p, key, i), out object v) ? (T)v : default(T);
	}

	/// <summary>Whether any object holds this value under key.</summary>
	public static bool Any(string key, object value)
	{
		lock (values)
			return values.Any(kv => kv.Key.Item2 == key && Equals(kv.Value, value));
	}

	/// <summary>A zeroed block kept under key for p, made on first use (p null: an engine global).</summary>
	public static void* Slot(void* p, string key, ulong size, long i = 0)
	{
		lock (values)
		{
			IntPtr block = Get<IntPtr>(p, key, i);
			if (block == IntPtr.Zero)
				Set(p, key, block = (IntPtr)New(size), i);
			return (void*)block;
		}
	}
}
