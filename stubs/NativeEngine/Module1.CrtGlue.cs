// Stand-in for the hidden members of the C++/CLI module class that Module1.cs refers to: the MSVC CRT's
// managed start-up state (<CrtImplementationDetails>) and two native
// helpers of the channel callbacks. This build has no native code, so no native initializer or atexit
// entry ever exists; the lock object and the channel list work as in the CRT and the engine glue.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using MinoBex;

internal partial class Module1
{
	/// <summary>No native DllMain or vcclrit entry point runs here: uint.MaxValue is "no reason recorded".</summary>
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;

	/// <summary>Per-process and native initialization done, the native part started from the cctor, and the count of live module instances.</summary>
	internal static bool perProcessInitialized;
	internal static bool nativeInitialized;
	internal static bool nativeStartedFromCctor;
	internal static int liveModuleCount;

	/// <summary>The encoded atexit list (begin, end, capacity).</summary>
	internal unsafe static delegate*<void>* __onexitbegin_m;
	internal unsafe static delegate*<void>* __onexitend_m;
	internal static ulong __exit_list_size;

	/// <summary>Whether the image has per-process or native initializers: none without native code.</summary>
	internal static bool HasPerProcessInitializers()
	{
		return false;
	}

	internal static bool HasNativeInitializers()
	{
		return false;
	}

	/// <summary>Default-domain initialization, the remaining language support start-up and default-domain teardown have no native part to run.</summary>
	internal static void InitializeDefaultDomainNative()
	{
	}

	internal unsafe static void InitializeLanguageSupportRest(CrtImplementationDetails.LanguageSupport* b)
	{
	}

	internal static void UninitializeDefaultDomain()
	{
	}

	/// <summary>Runs the native atexit lists; nothing registers one in this build.</summary>
	internal static void _app_exit_callback()
	{
	}

	internal static void _exit_callback()
	{
	}

	/// <summary>Stores the lock object in lockHandle as a GCHandle.</summary>
	internal unsafe static void SetLockObject(object value)
	{
		lockHandle = EngineFormat.Alloc(value).ToPointer();
	}

	/// <summary>The lock object, or null while none exists.</summary>
	internal unsafe static object GetLockObject()
	{
		return CStandInEngine.Target(new IntPtr(lockHandle));
	}

	/// <summary>Releases the lock object.</summary>
	internal unsafe static void ReleaseLockObject()
	{
		EngineFormat.Free(new IntPtr(lockHandle));
		lockHandle = null;
	}

	/// <summary>TChannel constructor: an empty channel.</summary>
	internal unsafe static TChannel* ChannelConstruct(TChannel* b)
	{
		b->m_Managed = IntPtr.Zero;
		return b;
	}

	/// <summary>
	/// Writes the channels of list into result_list and returns their count; each entry gets a
	/// handle to its CChannel, which the engine frees when done.
	/// </summary>
	internal unsafe static int FillChannelList(CFromEngineBackApi* b, ArrayList list, TChannel* result_list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			result_list[i].m_Managed = EngineFormat.Alloc((CChannel)list[i]);
		}
		return list.Count;
	}
}
