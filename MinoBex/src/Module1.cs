/*
 * Bridges managed code to the native MinoBexEngine library and manages this module's load and
 * unload lifecycle. Initialize counts the module in liveModuleCount and records a step message in
 * the string root at the start of the LanguageSupport block. On failure it calls Cleanup, which
 * undoes the count and chains any cleanup error with the original one. DomainUnload and
 * NativeExitCallback later run exit callbacks and clear the startup flags, and only the last live
 * module runs UninitializeDefaultDomain. A reference-counted Monitor lock gates creation of the
 * 32-slot exit lists built by _initatexit_m and _initatexit_app_domain, small helpers read and
 * write time and identifier structs as raw 8-byte values, and a set of callbacks turn native
 * engine and scheduler notifications into managed event calls, mostly only when a subscriber
 * exists.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using MinoBex;

internal partial class Module1
{
	/// <summary>
	/// Progress marker for the vtable initialization stage; ResetInitStateVtables returns it to its
	/// default value. FixedAddressValueType keeps a static value-type field at one address for its
	/// whole lifetime, so native code can hold a pointer to it without the pointer going stale.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State initStateVtables;

	/// <summary>
	/// ResetIsDefaultDomain puts this back to false; like the other fields here it is pinned to a
	/// fixed address.
	/// </summary>
	[FixedAddressValueType]
	internal static bool isDefaultDomain;

	/// <summary>
	/// Progress marker for the native initialization stage; ResetInitStateNative writes the default
	/// State back into it.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State initStateNative;

	/// <summary>
	/// Progress marker for per-process initialization; ResetInitStatePerProcess returns it to the
	/// default State.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State initStatePerProcess;

	/// <summary>
	/// Once-only gate for DomainUnload: Interlocked.Exchange sets it to 1, and only the caller that
	/// saw 0 goes on to tear down. ResetUninitializeStarted reopens the gate, after which a later
	/// entered unload can run teardown again.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitializeStarted;

	/// <summary>
	/// Nonzero means this domain was entered. DomainUnload does nothing while it is 0, and
	/// ResetDomainEntered sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainEntered;

	/// <summary>
	/// Progress marker for per-appdomain initialization; ResetInitStatePerAppDomain returns it to
	/// the default State.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State initStatePerAppDomain;

	/// <summary>
	/// Capacity of the per-appdomain exit list in slots, not bytes; _initatexit_app_domain sets it
	/// to 32 to match its 256-byte buffer.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Encoded start of the per-appdomain exit list buffer, as returned by _encode_pointer; it has
	/// to go through _decode_pointer before it can be dereferenced.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Encoded end of the used part of the per-appdomain list. It starts equal to the begin
	/// pointer, so begin == end means the list holds no entries.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Number of outstanding lock references. AddLockReference raises it and RemoveLockReference
	/// lowers it, releasing the lock object when it reaches exactly 0. It is changed with plain ++
	/// and --, not Interlocked as liveModuleCount is.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	/// <summary>
	/// Raw GCHandle value for the lock object, or null when none is stored. GetLockHandle turns a
	/// non-null value back into a GCHandle, and AddLockReference clears it before it stores a fresh
	/// lock object.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// MethodImplOptions.Unmanaged marks the body as native code rather than IL, and PreserveSig
	/// passes the return value through exactly as declared. Unlike most declarations below, this
	/// one has no DllImport attribute naming a library.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Each DllImport in this class binds by export name into MinoBexEngine with the Cdecl
	/// convention, under which the caller removes the arguments from the stack. SetLastError = true
	/// makes the marshaler save the native last-error value right after the call, so
	/// Marshal.GetLastWin32Error reports this call and not later runtime work.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	/// <summary>
	/// Declared the same way as _getFiberPtrId: native body, preserved signature, no library name.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	/// <summary>
	/// Initialize calls this overload with the stored step message and the caught exception; the
	/// overload below takes only the message.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0, Exception p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadFailure();

	/// <summary>
	/// Cleanup passes the original load failure first and the cleanup failure second, or null as
	/// the second when the cleanup throw was not an Exception object.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

	/// <summary>
	/// RegisterForUnloadEvents passes a delegate that wraps DomainUnload, and that is how
	/// DomainUnload is hooked up to run at unload.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RegisterModuleUninitializer(EventHandler p0);

	/// <summary>
	/// Called from NativeExitCallback only when native startup was begun from the static
	/// constructor.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	/// <summary>
	/// _initatexit_m and _initatexit_app_domain store the value returned here, not the raw buffer
	/// address, in their begin pointers.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encode_pointer(void* p0);

	/// <summary>
	/// Reverses _encode_pointer; a stored begin or end pointer must pass through here before it is
	/// read or written through.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _decode_pointer(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encoded_null();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void terminate();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int UnmapViewOfFile(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* MapViewOfFile(void* p0, uint p1, uint p2, uint p3, ulong p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* CreateFileMappingW(void* p0, _SECURITY_ATTRIBUTES* p1, uint p2, uint p3, uint p4, char* p5);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void* @new(ulong p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint SetFilePointer(void* p0, int p1, int* p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int CloseHandle(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetFileSize(void* p0, uint* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void delete(void* p0);

	/// <summary>
	/// The size parameter is ulong, so a negative int converted to it in an unchecked context
	/// becomes a huge byte count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* memcpy(void* p0, void* p1, ulong p2);

	/// <summary>
	/// CopyStringBuffer calls this with a fixed capacity of 200 characters.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcscpy_s(char* p0, ulong p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* memset(void* p0, int p1, ulong p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteFileW(char* p0);

	/// <summary>
	/// ChannelIdExEquals uses this with a fixed length of 8 and tests only whether the result is
	/// zero.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int memcmp(void* p0, void* p1, ulong p2);

	/// <summary>
	/// ToLowerAnsi passes 1500 as the size of its buffer here.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _strlwr_s(sbyte* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxDetectRethrow(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// return: MarshalAs(U1) marshals the result as a single byte, where 0 means false and any
	/// other value means true. Without it the default bool marshaling would expect a 4-byte value.
	/// Every bool result in this class follows the same one-byte rule.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool Device_CI_GetCaName(ushort p0, char* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong strlen(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ulong wcslen(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool Engine_SetBaseDialogStruct(MinoBex.Dialogs.SBase* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcsncpy_s(char* p0, ulong p1, char* p2, ulong p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool Engine_GetBaseDialogStruct(MinoBex.Dialogs.SBase* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int Device_GetAttribute(ChListFormat.TDeviceID* p0, EDeviceAttribute.EEnum p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _purecall();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool Mosaic_RequestImages(SMosaicRequestParams* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool AV_AudioProcessor_Spectrum_Get(SSpectrumParameters* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool AV_AudioProcessor_Equalizer_SetBands(SEqualizerParameters* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool AV_AudioProcessor_Equalizer_GetBands(SEqualizerParameters* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool AV_AudioProcessor_SetSettings(SAudioProcessorSettings* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool AV_AudioProcessor_GetSettings(SAudioProcessorSettings* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool Device_CI_Answer(SCIAnswer* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Device_CI_CloseMenu(int p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Device_CI_OpenMenu(int p0);

	/// <summary>
	/// The parameter attribute sends the bool as one byte, the same one-byte form used for the bool
	/// results.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Device_CI_Enable([MarshalAs(UnmanagedType.U1)] bool p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Device_CI_IsEnabled();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* FindWindowExW(HWND__* p0, HWND__* p1, char* p2, char* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DestroyWindow(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int UnregisterClassW(char* p0, HINSTANCE__* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* CreateWindowExW(uint p0, char* p1, char* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort RegisterClassW(tagWNDCLASSW* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetClassInfoW(HINSTANCE__* p0, char* p1, tagWNDCLASSW* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* GetModuleHandleW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern long DefWindowProcW(HWND__* p0, uint p1, ulong p2, long p3);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int GetMenuItemInfoW(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOW* p3);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int GetMenuItemCount(HMENU__* p0);

	[SuppressUnmanagedCodeSecurity]
	public static partial ulong Engine_SendModuleMessage(uint p0, ulong p1, ulong p2);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial HWND__* GetParent(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetWindowLongW(HWND__* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int TrackPopupMenu(HMENU__* p0, uint p1, int p2, int p3, int p4, HWND__* p5, tagRECT* p6);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial HMENU__* Engine_GetPluginsMenu();

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Engine_ChangingApplicationState(EApplicationState.EEnum p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Engine_Finalization();

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Engine_IsStarted();

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial TChannel* Engine_GetCurrentChannel(long p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint WaitForSingleObject(void* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Engine_SetTransponder(TSetTransponderParams* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2, char* p3);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Engine_SetChannel(TSetChannelParams* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Engine_Stop();

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Engine_Start(TStartParams* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _wcslwr_s(char* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool Engine_Preinitialization(TPreinitializationParams* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool Playback_GetPlaybackFileName(char* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Playback_Nav_GetTimeShiftStatus(TTimeShiftStatus* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Playback_Nav_ChangePosition(TTimeSpan p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Playback_Last();

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Playback_First();

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Playback_Stop();

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Playback_Pause();

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Playback_Play(char* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Playback_IsFile();

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int AV_GetFilterList(TStringItem* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool AV_GetMediaProperties(TMediaProperties2* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool AV_ShowFilterPropertyDlg(void* p0, HWND__* p1);

	[SuppressUnmanagedCodeSecurity]
	public static partial EVideoRenderCaps AV_GetRenderSupportedCaps(TAVSettings.ERenderType p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool AV_SetDisableVideoDecoderMode([MarshalAs(UnmanagedType.U1)] bool p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool AV_SetSyncRecordMode([MarshalAs(UnmanagedType.U1)] bool p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool AV_GetBufferInfo(TBuffersStatus* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool AV_SetPictureColorParams2(TPictureColorParams* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AV_EnumDsFilters(TEnumDsFilter* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool AV_GetSettings(TAVSettings* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool AV_SetSettings(TAVSettings* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool AV_SetChannelSubStream(sbyte p0, TChannel* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool AV_SetVolume(int p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool AV_GetVolume(int* p0, bool* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool VideoWindow_EnumGraphs(TEnumGraphDesctiptions* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Debug_ShowFilerManagerTree(long p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool Debug_GetLastErrorText(char* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Module_SetList(EModuleType.EEnum p0, TModuleInfo* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int Module_GetList(EModuleType.EEnum p0, TModuleInfo* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool Teletext_GetPage(long p0, STeletextPage* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool Teletext_SetSettings(long p0, STeletextSettings* p1);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int Module_GetAttribute(TModuleInfo.ID* p0, EModuleAttribute.EEnum p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Module_ShowDialog(TShowDialogParams* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Epg_EnableStream([MarshalAs(UnmanagedType.U1)] bool p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcscat_s(char* p0, ulong p1, char* p2);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Device_Diseq_GetUsalsSettings(SUsalsSettings* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Device_Diseq_SetUsalsSettings(SUsalsSettings* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Device_Diseq_DoCommand(SDiseqCommand* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Device_GetSignalState(TDeviceTunerState* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int Device_GetDetectList(TDeviceInfo* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int Device_GetList(TDeviceInfo* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Device_SetList(TDeviceInfo* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Device_ShowDialog(TShowDevDialogParams* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Engine_About(TAboutEngine* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Engine_GetOptions(TOptions2* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Engine_SetOptions(TOptions2* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int memmove_s(void* p0, ulong p1, void* p2, ulong p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern long SendMessageW(HWND__* p0, uint p1, ulong p2, long p3);

	/// <summary>
	/// wcsstr forwards straight to this export, passing both pointers unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* FindSubstring(char* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Scanner_Terminated(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Scanner_DestroyEnvironment(void* p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial int Scanner_ScanTrasponder(void* p0, TTransponderInfo4* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void* Scanner_CreateEnvironment(TCreateScannerEnvironmentParams* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _itow_s(int p0, char* p1, ulong p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Scanner_StopProccessesBeforScanner(ChListFormat.TDeviceID* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool VideoWindow_Set3DFormat(long p0, ChListFormat.E3DFormat.Values p1);

	[SuppressUnmanagedCodeSecurity]
	public static partial ChListFormat.E3DFormat.Values VideoWindow_Get3DFormat(long p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool VideoWindow_SetLetterBox(long p0, TAVSettings.ELetterBox p1);

	[SuppressUnmanagedCodeSecurity]
	public static partial TAVSettings.ELetterBox VideoWindow_GetLetterBox(long p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool VideoWindow_SetVideoRatio(long p0, TAVSettings.ERatio p1);

	[SuppressUnmanagedCodeSecurity]
	public static partial TAVSettings.ERatio VideoWindow_GetVideoRatio(long p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool VideoWindow_SetVideoZoom(long p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	public static partial int VideoWindow_GetVideoZoom(long p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Playback_IsPaused(long p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool VideoWindow_CreateScreenShot(long p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool VideoWindow_MoveWindow(long p0, tagRECT* p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool VideoWindow_Create(TCreateVideoWindowParams* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteObject(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HFONT__* CreateFontIndirectW(tagLOGFONTW* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool OSD_GetSettings(TOSDSettings* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool OSD_SetSettings(TOSDSettings* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetRect(tagRECT* p0, int p1, int p2, int p3, int p4);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool OSD_SetBitmap(void* p0, HBITMAP__* p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool OSD_DeleteWindow(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool OSD_SetWindowVisible(void* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* OSD_AddWindow(long p0, TCreateOSDWindowParams* p1);

	[SuppressUnmanagedCodeSecurity]
	public static partial int OSD_GetMaxWindowCount(long p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Record_SetSettings(TRecordSettings* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Record_GetSettings(TRecordSettings* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Record_Stop(long p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Record_Start(long p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Record_SetCurrentDirectory(char* p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Record_GetCurrentDirectory(char* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Record_GetStatus(long p0, TRecordStatus* p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Record_IsRecording(long p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool Scanner_PlayTimePatParser_ScanNewChannels(long p0, int p1, int* p2);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool Scanner_PlayTimePmtParser_UpdateCurrentChannel(long p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool Scanner_PlayTimePmtParser_GetChannel(long p0, TChannel* p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool VideoWindow_CloseGraph(long p0);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool AV_GetChannelStatus(long p0, TMediaChannelStatus* p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static partial bool Engine_GetDeviceOfGraph(long p0, ChListFormat.TDeviceID* p1);

	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static partial bool VideoWindow_SelectGraph(long p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetObjectW(void* p0, int p1, void* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetPrivateProfileSectionW(char* p0, char* p1, uint p2, char* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetPrivateProfileStructW(char* p0, char* p1, void* p2, uint p3, char* p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WritePrivateProfileStructW(char* p0, char* p1, void* p2, uint p3, char* p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WritePrivateProfileStringW(char* p0, char* p1, char* p2, char* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetPrivateProfileStringW(char* p0, char* p1, char* p2, char* p3, uint p4, char* p5);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetPrivateProfileIntW(char* p0, char* p1, int p2, char* p3);

	/// <summary>
	/// MarshalAs(U2) sends the char as an unsigned 16-bit value; wcschr forwards to this export.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* FindCharacter(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	/// <summary>
	/// Two overloads share this name, and calls pick between them by the type of the second
	/// argument: an exception pointer here and a pointer to a byte-string pointer in the overload
	/// below.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.exception* ExceptionConstruct(std.exception* p0, std.exception* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ExceptionDestruct(std.exception* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.exception* ExceptionConstruct(std.exception* p0, sbyte** p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool GetModuleVersion(char* p0, int* p1);

	[SuppressUnmanagedCodeSecurity]
	public static partial void IObviVia_LeaveControl();

	/// <summary>
	/// The TTimeSpan is passed by value; its first 8 bytes hold the long that TimeSpanConstruct
	/// writes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int IObviVia_TryTakeControl([MarshalAs(UnmanagedType.U1)] bool p0, ObviVia.SRecordServiceStatus* p1, int p2, TTimeSpan p3);

	/// <summary>
	/// Takes an instance pointer of the kind IObviVia_CreateInstance writes out.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public unsafe static partial void IObviVia_DestroyInstance(ObviVia.IObviVia* p0);

	/// <summary>
	/// The pointer-to-pointer parameter gives the native side caller storage to write an instance
	/// pointer into.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("MinoBexEngine", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IObviVia_CreateInstance(ObviVia.SCreateInstanceParams* p0, ObviVia.IObviVia** p1);

	/// <summary>
	/// Startup is treated as safe when no native DllMain reason has been recorded, or when a
	/// vcclrit reason is set; otherwise it is unsafe only while the DllMain reason is 1 or 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeStartupSafe()
	{
		// Both reason fields use uint.MaxValue as a sentinel, so each check turns "sentinel or
		// not" into a 0 or 1 flag before testing it.
		int dllMainReasonRecorded;
		// uint.MaxValue marks "no reason recorded yet"; any other value means the native entry
		// point has run at least once.
		if (__native_dllmain_reason == uint.MaxValue)
		{
			dllMainReasonRecorded = 0;
		}
		else
		{
			dllMainReasonRecorded = 1;
		}
		if (dllMainReasonRecorded == 0)
		{
			return true;
		}
		// Reached only when a DllMain reason exists; a recorded vcclrit reason then overrides the
		// DllMain check and startup is reported safe.
		int vcclritReasonRecorded;
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			vcclritReasonRecorded = 0;
		}
		else
		{
			vcclritReasonRecorded = 1;
		}
		if (vcclritReasonRecorded != 0)
		{
			return true;
		}
		int safe;
		// Reasons 1 and 0 are the process-attach and process-detach notifications; running managed
		// startup inside either is reported as unsafe.
		if ((byte)((__native_dllmain_reason == 1u) ? 1 : 0) == 0 && (byte)((__native_dllmain_reason == 0) ? 1 : 0) == 0)
		{
			safe = 1;
		}
		else
		{
			safe = 0;
		}
		// Example: a DllMain reason of 2 with no vcclrit reason leaves both equality tests false,
		// so safe is 1 and the result is true; a reason of 1 or 0 gives false.
		return safe != 0;
	}

	/// <summary>
	/// Returns 0 on every path; the only work is a GC.KeepAlive call on a boxed constant, so the
	/// callback exists to be invoked rather than to compute anything.
	/// </summary>
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		// GC.KeepAlive only keeps its argument reachable up to this call. The argument is a fresh
		// boxed constant, so no caller state is held or changed.
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Initialization is needed when the first check passes while perProcessInitialized is still
	/// false, or when the second check passes while nativeInitialized is false and the native
	/// startup state is still at its default value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitializationNeeded()
	{
		int needed;
		// The || short-circuits: when per-process initializers exist and perProcessInitialized is
		// false, the native checks are not evaluated. Example: per-process work done, native
		// initializers present, nativeInitialized false and startup state at its default gives
		// true. Once nativeInitialized is set, both halves fail and the result is false.
		if ((HasPerProcessInitializers() && !perProcessInitialized) || (HasNativeInitializers() && !nativeInitialized && __native_startup_state == default(__enative_startup_state)))
		{
			needed = 1;
		}
		else
		{
			needed = 0;
		}
		return needed != 0;
	}

	internal static void ResetDomainEntered()
	{
		// With domainEntered at 0, a later DomainUnload returns at once without running exit
		// callbacks or teardown.
		domainEntered = 0;
	}

	internal static void ResetUninitializeStarted()
	{
		// Reopens the once-only gate in DomainUnload, so the next unload event for an entered
		// domain can run teardown again.
		uninitializeStarted = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		// After this, isDefaultDomain reads false until something sets it again.
		isDefaultDomain = false;
	}

	internal static void ResetInitStateVtables()
	{
		// Each of these resets writes the default State value, which is what a static of that type
		// holds before any initialization runs.
		initStateVtables = default(CrtImplementationDetails.Progress.State);
	}

	internal static void ResetInitStatePerProcess()
	{
		initStatePerProcess = default(CrtImplementationDetails.Progress.State);
	}

	internal static void ResetInitStatePerAppDomain()
	{
		initStatePerAppDomain = default(CrtImplementationDetails.Progress.State);
	}

	internal static void ResetInitStateNative()
	{
		initStateNative = default(CrtImplementationDetails.Progress.State);
	}

	/// <summary>
	/// The message is stored before the call so that a failure inside
	/// InitializeDefaultDomainNative() is reported with text naming the default-appdomain step.
	/// </summary>
	internal unsafe static void InitializeDefaultDomain(CrtImplementationDetails.LanguageSupport* b)
	{
		// The cast relies on LanguageSupport starting with the string root slot.
		// LanguageSupportConstruct must have filled that slot, or the assign reads a zero handle.
		StringRootAssign((StringRoot*)b, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		// If this throws, the message just stored is what Initialize's catch blocks read back
		// through StringRootGet.
		InitializeDefaultDomainNative();
	}

	/// <summary>
	/// The stored message names this step, so if registering the uninitializer throws, the load
	/// error points at unload-event registration.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void RegisterForUnloadEvents(CrtImplementationDetails.LanguageSupport* b)
	{
		StringRootAssign((StringRoot*)b, "The C++ module failed to load during registration for the unload events.\n");
		// DomainUnload has the (object, EventArgs) shape that EventHandler requires, so it can be
		// wrapped directly.
		RegisterModuleUninitializer(new EventHandler(DomainUnload));
	}

	internal static void RunAppExitCallbacks()
	{
		// Cleanup reaches the app exit callbacks through this wrapper, while DomainUnload calls
		// _app_exit_callback directly.
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the native exit callbacks first, then clears perProcessInitialized. The _cexit path
	/// runs only if nativeStartedFromCctor was set, and it resets the startup state and
	/// nativeStartedFromCctor so that a later startup begins from scratch.
	/// </summary>
	internal unsafe static int NativeExitCallback(void* cookie)
	{
		// Exit callbacks run before either initialization flag is cleared, so they execute while
		// perProcessInitialized and nativeInitialized still read true.
		_exit_callback();
		perProcessInitialized = false;
		if (nativeStartedFromCctor)
		{
			// _cexit runs before the startup state is reset. After the reset, and with
			// nativeInitialized cleared below, IsInitializationNeeded can report native
			// initialization as needed again.
			_cexit();
			__native_startup_state = default(__enative_startup_state);
			nativeStartedFromCctor = false;
		}
		// Cleared on every path, including when native startup did not come from the static
		// constructor.
		nativeInitialized = false;
		return 0;
	}

	/// <summary>
	/// Marked as a constrained-execution method because it runs during appdomain unload, when a
	/// failure could leave native state half torn down.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		// Only a domain that was actually entered is torn down. The Interlocked.Exchange lets
		// exactly one caller proceed even if the unload event fires more than once.
		if (domainEntered != 0 && Interlocked.Exchange(ref uninitializeStarted, 1) == 0)
		{
			// liveModuleCount counts live module instances. Only the caller whose decrement brings
			// it to 0 runs UninitializeDefaultDomain(), so shared teardown happens once, after the
			// last user is gone.
			bool lastModule = Interlocked.Decrement(ref liveModuleCount) == 0;
			// App exit callbacks run for every entered domain that wins the gate, whether or not
			// it is the last module. With two live modules, the first unload takes the count from
			// 2 to 1 and runs only these callbacks; the second takes it to 0 and also runs
			// UninitializeDefaultDomain.
			_app_exit_callback();
			if (lastModule)
			{
				UninitializeDefaultDomain();
			}
		}
	}

	/// <summary>
	/// Undoes the increment made in Initialize when loading fails partway. If cleanup itself
	/// throws, that error is chained with the original one instead of replacing it.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void Cleanup(CrtImplementationDetails.LanguageSupport* b, Exception innerException)
	{
		// The decrement pairs with the Interlocked.Increment in Initialize, which calls this
		// method only after that increment has happened.
		try
		{
			// The decrement result is captured before the app exit callbacks run, so whether this
			// is the last reference does not depend on what those callbacks do.
			bool lastModule = Interlocked.Decrement(ref liveModuleCount) == 0;
			// If these callbacks throw, UninitializeDefaultDomain is skipped and the exception
			// goes to the catch blocks below.
			RunAppExitCallbacks();
			// Only the caller whose decrement reached 0 tears down the default domain; earlier
			// callers stop after the callbacks.
			if (lastModule)
			{
				UninitializeDefaultDomain();
			}
		}
		catch (Exception ex)
		{
			// The original load error goes first and the cleanup error second, so neither is lost.
			ThrowNestedModuleLoadException(innerException, ex);
		}
		catch
		{
			// The general catch receives throws that are not Exception objects; with no exception
			// object to pass, the second argument is null.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Increments liveModuleCount inside a finally block of a constrained region, so the counter
	/// and flag cannot be left out of step by an asynchronous abort between them.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void Initialize(CrtImplementationDetails.LanguageSupport* b)
	{
		// Records whether the increment below has happened, so the catch blocks know whether
		// Cleanup has anything to undo.
		bool counted = false;
		// PrepareConstrainedRegions marks the following try as a constrained execution region, so
		// the runtime prepares its handlers in advance instead of failing while it runs them.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// This generic text stays as the failure message unless a later step, such as
			// InitializeDefaultDomain or RegisterForUnloadEvents, stores its own text first.
			StringRootAssign((StringRoot*)b, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The empty try exists only so that its finally runs as a constrained region that
			// cannot be interrupted.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref liveModuleCount);
				counted = true;
			}
			// Any throw from here on happens with counted already true, so the catch runs Cleanup
			// before reporting the failure.
			InitializeLanguageSupportRest(b);
		}
		catch (Exception ex)
		{
			// Cleanup runs only if liveModuleCount was incremented; otherwise the decrement would
			// push the count below the number of real users.
			if (counted)
			{
				// If cleanup itself fails, ThrowNestedModuleLoadException is raised from inside
				// Cleanup; otherwise control falls through to report the original error below.
				Cleanup(b, ex);
			}
			// Whatever message was last stored in the string root names the step that failed,
			// because each step overwrites it before running.
			ThrowModuleLoadException(StringRootGet((StringRoot*)b), ex);
		}
		catch
		{
			// Throws that are not Exception objects follow the same path, passing null where the
			// exception would go.
			if (counted)
			{
				Cleanup(b, null);
			}
			// The message comes from the same string root, so it names the last step that stored
			// text before the throw.
			ThrowModuleLoadException(StringRootGet((StringRoot*)b), null);
		}
	}

	internal unsafe static CrtImplementationDetails.LanguageSupport* LanguageSupportConstruct(CrtImplementationDetails.LanguageSupport* b)
	{
		// Must run before Initialize, or any StringRootAssign on the same block, because those
		// read the handle stored here.
		StringRootConstruct((StringRoot*)b);
		// Returns the same pointer, so construction can be used inline.
		return b;
	}

	internal unsafe static void LanguageSupportDestruct(CrtImplementationDetails.LanguageSupport* b)
	{
		// Frees the handle; after this the block must not be passed to Initialize or the
		// string-root helpers again.
		StringRootDestruct((StringRoot*)b);
	}

	/// <summary>
	/// Stores a GCHandle with a null target in the first 8 bytes of b, so later assigns only change
	/// the target and never reallocate the handle.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static StringRoot* StringRootConstruct(StringRoot* b)
	{
		// GCHandle.Alloc with one argument makes a Normal handle, so a string later set as its
		// target stays alive until the handle is freed. The handle value is written as a 64-bit
		// integer into the first 8 bytes of b.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)b = value.ToInt64();
		return b;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot. Calling this twice, or calling get or assign
	/// afterwards, would act on a freed or zero handle.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void StringRootDestruct(StringRoot* b)
	{
		// Reads the same 64-bit slot that StringRootConstruct wrote and turns it back into a
		// handle so it can be freed.
		IntPtr value = new IntPtr(*(long*)b);
		((GCHandle)value).Free();
		*(long*)b = 0L;
	}

	/// <summary>
	/// Requires StringRootConstruct to have run on b first; this reads the handle already stored
	/// there.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static StringRoot* StringRootAssign(StringRoot* b, string t)
	{
		// Only the handle's target changes. The handle value in b stays the same, so nothing is
		// written back to the slot.
		IntPtr value = new IntPtr(*(long*)b);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		// Returns b, so assignments can be chained.
		return b;
	}

	internal unsafe static string StringRootGet(StringRoot* b)
	{
		// Returns null when nothing has been assigned since construction, because the handle
		// starts with a null target.
		IntPtr value = new IntPtr(*(long*)b);
		GCHandle gCHandle = (GCHandle)value;
		// The cast to string matches StringRootAssign, which only ever stores strings as the
		// target.
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Returns a boxed GCHandle when lockHandle is set, and null otherwise, so callers must check
	/// for null before unboxing.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetLockHandle()
	{
		// lockHandle holds the raw value of a GCHandle. GCHandle.FromIntPtr turns it back into a
		// handle, and boxing it as ValueType lets null stand for "no handle".
		if (lockHandle != null)
		{
			IntPtr value = new IntPtr(lockHandle);
			return (ValueType)GCHandle.FromIntPtr(value);
		}
		// Null here means no lock handle is stored.
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool IsLockCreated()
	{
		int created;
		// The result depends only on whether GetLockObject returns an object; lockRefCount plays
		// no part in it.
		if (GetLockObject() == null)
		{
			created = 0;
		}
		else
		{
			created = 1;
		}
		return created != 0;
	}

	/// <summary>
	/// On the first reference a fresh lock object is created and the count starts from 0. Every
	/// call then adds one reference, to be balanced by RemoveLockReference.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void AddLockReference()
	{
		// When no lock object exists, a new one is stored and the count restarts at 0, so the
		// increment below brings it to 1.
		if (!IsLockCreated())
		{
			object value = new object();
			lockHandle = null;
			SetLockObject(value);
			lockRefCount = 0;
		}
		// Example: three AddLockReference calls with no removes leave lockRefCount at 3, and only
		// the third RemoveLockReference releases the object.
		lockRefCount++;
	}

	/// <summary>
	/// Returns false without locking when no lock exists. The caller should pass this result along
	/// so that ExitLock is paired only with a real Enter.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool EnterLock()
	{
		bool result = false;
		if (IsLockCreated())
		{
			// Monitor.Enter blocks until the calling thread owns the lock. The same thread may
			// enter again, and each enter needs its own exit.
			Monitor.Enter(GetLockObject());
			// true tells the caller that a matching ExitLock is owed.
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ExitLock()
	{
		bool result = false;
		if (IsLockCreated())
		{
			// Monitor.Exit throws SynchronizationLockException if the calling thread does not own
			// the lock, so this must only follow a successful EnterLock on the same thread.
			Monitor.Exit(GetLockObject());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		// The reference is added before the check, so each call that returns true has to be
		// balanced by one RemoveLockReference.
		AddLockReference();
		return IsLockCreated();
	}

	/// <summary>
	/// The lock is released through ReleaseLockObject() when the count reaches exactly 0. An extra
	/// remove past 0 drives the count negative and never releases it again.
	/// </summary>
	[DebuggerStepThrough]
	internal static void RemoveLockReference()
	{
		// Example: with the count at 1, this call drops it to 0 and releases the lock object; with
		// the count at 2, it drops to 1 and the object stays.
		lockRefCount--;
		if (lockRefCount == 0)
		{
			// After release, the next AddLockReference finds no lock object through IsLockCreated
			// and creates a new one.
			ReleaseLockObject();
		}
	}

	/// <summary>
	/// 256 bytes divided by 8 bytes per function pointer gives 32 slots, which is why the size is
	/// set to 32. Begin and end start equal, meaning the list is empty.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		// The exit list is set up only when the lock exists. Otherwise the method returns 0 and
		// leaves the begin, end and size fields untouched.
		if (InitializeLock())
		{
			// The buffer is stored encoded and must be decoded before use. It is allocated with
			// AllocHGlobal, so it must be released through the matching free.
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			// The stored begin pointer is the encoded form returned by _encode_pointer, not the
			// address from AllocHGlobal.
			__onexitbegin_m = (delegate*<void>*)(void*)_encode_pointer(intPtr.ToPointer());
			// The end pointer copies the already encoded begin value, so begin and end compare
			// equal while the list is empty.
			__onexitend_m = __onexitbegin_m;
			// This is a slot count, not a byte count; code that walks the list must keep within
			// these 32 entries.
			__exit_list_size = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same 256-byte, 32-slot layout as _initatexit_m, but kept per appdomain. Unlike that method,
	/// it returns 1 even when the lock could not be initialized.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		// AllocHGlobal throws OutOfMemoryException when the allocation fails, so a failure
		// surfaces as an exception, not as a zero result.
		if (InitializeLock())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			// The same encoding rule as the process-wide list applies: the stored value is the
			// encoded pointer.
			__onexitbegin_app_domain = (delegate*<void>*)(void*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			// These are the per-appdomain begin, end and size fields, kept apart from the
			// __onexitbegin_m, __onexitend_m and __exit_list_size set.
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		// typeof on a type declared in this assembly yields this module, so tokens resolve against
		// this module's own metadata.
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The incoming value is a metadata token rather than a real address; it is resolved against
	/// this module to get the callable entry point.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		// The pointer is narrowed to 32 bits because metadata tokens are 32-bit values.
		// ResolveMethodHandle throws if the token does not name a method in this module.
		RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		// GetFunctionPointer gives a native-callable address for the resolved method; that address
		// is returned in place of the token.
		IntPtr pointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)pointer.ToPointer();
	}

	internal unsafe static int DeleteFile(char* lpFileName)
	{
		// Returns DeleteFileW's int result unchanged.
		return DeleteFileW(lpFileName);
	}

	internal unsafe static ChListFormat.TChannelIdEx* ChannelIdExConstruct(ChListFormat.TChannelIdEx* b)
	{
		// Returns b unchanged and writes no bytes, so the identifier holds whatever was in memory
		// until the caller fills it, and ChannelIdExEquals would compare those bytes.
		return b;
	}

	/// <summary>
	/// Compares exactly 8 bytes, so the identifier is assumed to be an 8-byte block with no padding
	/// that could hold differing garbage.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ChannelIdExEquals(ChListFormat.TChannelIdEx* b, ChListFormat.TChannelIdEx* id)
	{
		// Only a zero memcmp result counts as equal; the sign of a nonzero result is ignored.
		return memcmp(b, id, 8uL) == 0;
	}

	/// <summary>
	/// The 1500 passed to _strlwr_s is the buffer size in bytes. The buffer must really be at least
	/// that large, or the call can write past its end.
	/// </summary>
	internal unsafe static int ToLowerAnsi(TextBuffers.Ansi1500* _String)
	{
		// Lowercases the bytes in place and returns _strlwr_s's result as it is.
		return _strlwr_s((sbyte*)_String, 1500uL);
	}

	internal unsafe static char* wcsstr(char* _Str, char* _SubStr)
	{
		return FindSubstring(_Str, _SubStr);
	}

	internal unsafe static long SendMessage(HWND__* hWnd, uint Msg, ulong wParam, long lParam)
	{
		// Forwards all four arguments and returns SendMessageW's long result unchanged.
		return SendMessageW(hWnd, Msg, wParam, lParam);
	}

	/// <summary>
	/// TDateTime is handled as a single 8-byte value: this overload writes 0, and the next one
	/// stores v unchanged.
	/// </summary>
	internal unsafe static TDateTime* DateTimeConstruct(TDateTime* b)
	{
		*(long*)b = 0L;
		return b;
	}

	internal unsafe static TDateTime* DateTimeConstruct(TDateTime* b, long v)
	{
		*(long*)b = v;
		return b;
	}

	/// <summary>
	/// TTimeSpan is read and written as one long in its first 8 bytes, and TimeSpanGetValue reads
	/// back the same slot.
	/// </summary>
	internal unsafe static TTimeSpan* TimeSpanConstruct(TTimeSpan* b)
	{
		*(long*)b = 0L;
		return b;
	}

	internal unsafe static TTimeSpan* TimeSpanConstruct(TTimeSpan* b, long v)
	{
		*(long*)b = v;
		return b;
	}

	/// <summary>
	/// The reference time is stored unchanged, so it must already be in the type's unit.
	/// </summary>
	internal unsafe static TTimeSpan* TimeSpanFromReferenceTime(TTimeSpan* b, long rt)
	{
		// Example: a reference time of 2500000 is stored as 2500000, the same value
		// TimeSpanFromMilliseconds gives for 250 ms.
		TimeSpanConstruct(b, rt);
		return b;
	}

	/// <summary>
	/// The stored unit is 100 ns, so each millisecond is 10000 units, for example 250 ms becomes
	/// 2500000. A very large input could overflow a long.
	/// </summary>
	internal unsafe static TTimeSpan* TimeSpanFromMilliseconds(TTimeSpan* b, long ms)
	{
		// The multiplication runs unchecked unless the project turns on overflow checking, so an
		// overflow wraps without an error; inputs above 922337203685477 ms exceed long.MaxValue
		// once scaled. Negative inputs give negative spans, for example -5 ms becomes -50000.
		TimeSpanConstruct(b, ms * 10000);
		return b;
	}

	internal unsafe static void RecordStatusUpdateCallback(CFromEngineBackApi* b, [MarshalAs(UnmanagedType.U1)] bool is_recoding)
	{
		// Passes the flag straight to Engine.OnRecordStatusUpdate without a subscriber check.
		Engine.OnRecordStatusUpdate(is_recoding);
	}

	internal unsafe static void OsdShowCallback(CFromEngineBackApi* b, [MarshalAs(UnmanagedType.U1)] bool current, [MarshalAs(UnmanagedType.U1)] bool is_show)
	{
		// The handler gets is_show first and current second, the reverse of this callback's
		// parameter order.
		if (Engine.OnEpgLineUpdate != null)
		{
			Engine.OnEpgLineUpdate(is_show, current);
		}
	}

	/// <summary>
	/// File playback uses the same channel-change event with the channel set to null and the final
	/// argument true, so handlers tell file from channel by that flag.
	/// </summary>
	internal unsafe static void FilePlaybackStartedCallback(CFromEngineBackApi* b, long id, char* fname)
	{
		if (Engine.OnAfterChannelChange != null)
		{
			// new string(fname) copies the characters up to the first null; a null fname gives an
			// empty string.
			Engine.OnAfterChannelChange(new CGraph(id), null, new string(fname), true);
		}
	}

	internal unsafe static void FilePlaybackFinishedCallback(CFromEngineBackApi* b, long id)
	{
		if (Engine.OnFilePlaybackFinish != null)
		{
			// The graph id is wrapped in a new CGraph on each call, so handlers get a fresh
			// wrapper each time.
			Engine.OnFilePlaybackFinish(new CGraph(id));
		}
	}

	/// <summary>
	/// A null channel pointer is still reported, with a null CChannel. Handlers must accept null
	/// for both the channel and the file name.
	/// </summary>
	internal unsafe static void ChannelChangedCallback(CFromEngineBackApi* b, long id, TChannel* channel)
	{
		CChannel cChannel = null;
		if (Engine.OnAfterChannelChange != null)
		{
			if (channel != null)
			{
				// The TChannel pointer is reinterpreted as a TChannelInfoStruct pointer, so
				// TChannel must begin with that layout.
				cChannel = new CChannel((ChListFormat.TChannelInfoStruct*)channel);
				// The final false marks this as a channel change rather than a file playback
				// start.
				Engine.OnAfterChannelChange(new CGraph(id), cChannel, null, false);
			}
			else
			{
				Engine.OnAfterChannelChange(new CGraph(id), null, null, false);
			}
		}
	}

	internal unsafe static void CurrentGraphChangedCallback(CFromEngineBackApi* b, long id)
	{
		if (Engine.OnAfterChangeCurrentGraph != null)
		{
			Engine.OnAfterChangeCurrentGraph(new CGraph(id));
		}
	}

	internal unsafe static void RenderInitializedCallback(CFromEngineBackApi* b)
	{
		if (Engine.OnAfterRenderInit != null)
		{
			// Raised with no arguments; no value from the native side is passed on.
			Engine.OnAfterRenderInit();
		}
	}

	/// <summary>
	/// The volume and mute values are not passed on; handlers receive nulls and must read the
	/// current state themselves.
	/// </summary>
	internal unsafe static void MuteAndVolumeUpdatedCallback(CFromEngineBackApi* b, int volume, [MarshalAs(UnmanagedType.U1)] bool mute)
	{
		if (Engine.OnUpdateMuteAndVolume != null)
		{
			Engine.OnUpdateMuteAndVolume(null, null);
		}
	}

	/// <summary>
	/// Returns false when no action list is available, which tells the engine the key was not
	/// handled.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RemoteControlKeyCallback(CFromEngineBackApi* b, char* key)
	{
		// GetActionListInfo is called twice, once to test for null and once to send the key. A
		// nonzero SendRemoteControlKey result is reported to the engine as handled.
		if (Engine.GetActionListInfo() != null)
		{
			return Engine.GetActionListInfo().SendRemoteControlKey(new string(key)) != 0;
		}
		return false;
	}

	/// <summary>
	/// Without a subscriber the request is answered false, so the engine does not switch channels.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ChannelChangeRequestedCallback(CFromEngineBackApi* b, ChListFormat.TChannelIdEx* id)
	{
		if (Engine.OnChannelChange != null)
		{
			// The CChannelID is built from the native id pointer, and the subscriber's bool is
			// returned to the engine unchanged.
			CChannelID id2 = new CChannelID(id);
			return Engine.OnChannelChange(id2);
		}
		return false;
	}

	/// <summary>
	/// The returned count comes from FillChannelList, which fills result_list; the buffer must be
	/// large enough for the whole list.
	/// </summary>
	internal unsafe static int GetAllChannelsCallback(CFromEngineBackApi* b, TChannel* result_list)
	{
		// The four list callbacks differ only in the ESubListType they request: All, RadioAndTV,
		// Transponder or CurrentChannelList. Each count comes back from FillChannelList.
		return FillChannelList(b, Engine.OnGetChannelList(ESubListType.All), result_list);
	}

	internal unsafe static int GetRadioAndTvChannelsCallback(CFromEngineBackApi* b, TChannel* result_list)
	{
		return FillChannelList(b, Engine.OnGetChannelList(ESubListType.RadioAndTV), result_list);
	}

	internal unsafe static int GetTransponderChannelsCallback(CFromEngineBackApi* b, TChannel* result_list)
	{
		return FillChannelList(b, Engine.OnGetChannelList(ESubListType.Transponder), result_list);
	}

	internal unsafe static int GetCurrentListChannelsCallback(CFromEngineBackApi* b, TChannel* result_list)
	{
		return FillChannelList(b, Engine.OnGetChannelList(ESubListType.CurrentChannelList), result_list);
	}

	internal unsafe static void CiMenuUpdatedCallback(CFromEngineBackApi* b, long id, SCIMenu* menu)
	{
		if (CI.OnUpdateMenu != null)
		{
			// The native menu pointer is wrapped in a new CIMenu before the handler runs.
			CI.OnUpdateMenu(new CIMenu(menu));
		}
	}

	internal unsafe static void PmtParserChannelUpdatedCallback(CFromEngineBackApi* b, long id)
	{
		if (Engine.OnPlayTimePmtParserChannelUpdate != null)
		{
			Engine.OnPlayTimePmtParserChannelUpdate(new CGraph(id));
		}
	}

	internal unsafe static void M3uSubListCallback(CFromEngineBackApi* b, long graph_id, char* list)
	{
		if (Engine.OnSendM3uSubList != null)
		{
			// The list text is copied into a managed string before the handler runs, so the
			// handler does not depend on the native buffer staying valid.
			Engine.OnSendM3uSubList(new CGraph(graph_id), new string(list));
		}
	}

	internal unsafe static void M3uSubListNextItemCallback(CFromEngineBackApi* b, long graph_id, char* list)
	{
		if (Engine.OnM3uSubListNextItem != null)
		{
			// Same copy rule as M3uSubListCallback: the text is copied before the handler sees it.
			Engine.OnM3uSubListNextItem(new CGraph(graph_id), new string(list));
		}
	}

	internal unsafe static void TeletextPageUpdatedCallback(CFromEngineBackApi* b, int page, int subpage, int count)
	{
		if (Modules.OnTeletextPageUpdated != null)
		{
			// Page, subpage and count are forwarded in the order they arrive.
			Modules.OnTeletextPageUpdated(page, subpage, count);
		}
	}

	/// <summary>
	/// Restart and lost-connection events are invoked synchronously through the sync control, so
	/// the native callback blocks until the UI handler finishes. If no sync control exists, the
	/// event is dropped.
	/// </summary>
	internal unsafe static void EngineRestartCallback(CFromEngineBackApi* b)
	{
		if (Engine.OnEngineRestart != null && Engine.m_pSyncControl != null)
		{
			// The empty array is the argument list, since the restart handler is invoked with no
			// arguments.
			Engine.m_pSyncControl.SyncController_Invoke(Engine.OnEngineRestart, new object[0]);
		}
	}

	internal unsafe static void EngineLostConnectionCallback(CFromEngineBackApi* b)
	{
		if (Engine.OnEngineLostConnection != null && Engine.m_pSyncControl != null)
		{
			// Same rule as the restart event: with no sync control there is no call.
			Engine.m_pSyncControl.SyncController_Invoke(Engine.OnEngineLostConnection, new object[0]);
		}
	}

	/// <summary>
	/// The scanner and time-shift events use BeginInvoke, so the native thread does not wait for
	/// the handler, and the boxed arguments outlive the callback.
	/// </summary>
	internal unsafe static void ScannerEventCallback(CFromEngineBackApi* b, void* from, [MarshalAs(UnmanagedType.U1)] bool after_lock)
	{
		// args stays null unless both a subscriber and a sync control exist.
		object[] args = null;
		if (Engine.OnScannerEvent != null && Engine.m_pSyncControl != null)
		{
			args = new object[1];
			// Boxing after_lock into the array gives the asynchronous call its own copy of the
			// flag.
			args[0] = after_lock;
			// BeginInvoke returns without waiting, so the native thread continues before the
			// handler runs.
			Engine.m_pSyncControl.SyncController_BeginInvoke(Engine.OnScannerEvent, args);
		}
	}

	internal unsafe static void TimeShiftOverfillCallback(CFromEngineBackApi* b, long id)
	{
		object[] args = null;
		if (Engine.OnTimeShiftOverfill != null && Engine.m_pSyncControl != null)
		{
			// The CGraph is created here, before BeginInvoke, so the handler receives a wrapper
			// that already exists when it runs.
			args = new object[1]
			{
				new CGraph(id)
			};
			Engine.m_pSyncControl.SyncController_BeginInvoke(Engine.OnTimeShiftOverfill, args);
		}
	}

	internal unsafe static TSetChannelParams* SetChannelParamsConstruct(TSetChannelParams* b)
	{
		// The channel constructor runs on the start of b, so TSetChannelParams must begin with a
		// TChannel.
		ChannelConstruct((TChannel*)b);
		return b;
	}

	/// <summary>
	/// Checks whether the top bit of the window style, which is WS_POPUP, is clear; a nonzero
	/// return means the window is not a popup.
	/// </summary>
	internal unsafe static int IsNonPopupWindow(HWND__* hwnd, long lParam)
	{
		int nonPopup;
		// -16 is GWL_STYLE, and int.MinValue is the 0x80000000 mask. Example: a style of
		// 0x10CF0000 has the top bit clear and gives 1, while a style of 0x80000000 gives 0.
		if ((GetWindowLongW(hwnd, -16) & int.MinValue) == 0)
		{
			nonPopup = 1;
		}
		else
		{
			nonPopup = 0;
		}
		return nonPopup;
	}

	internal unsafe static int GetObject(void* h, int c, void* pv)
	{
		// Returns GetObjectW's int result unchanged.
		return GetObjectW(h, c, pv);
	}

	/// <summary>
	/// Only the leading time span is zeroed; any remaining fields keep whatever was in memory.
	/// </summary>
	internal unsafe static TRecordStatus* RecordStatusConstruct(TRecordStatus* b)
	{
		TimeSpanConstruct((TTimeSpan*)b);
		return b;
	}

	/// <summary>
	/// The 200 is the capacity in characters. A longer source makes wcscpy_s fail rather than
	/// truncate.
	/// </summary>
	internal unsafe static int CopyStringBuffer(TextBuffers.Wide200* _Dest, char* _Source)
	{
		// Returns wcscpy_s's result, so the caller can tell a failed copy from a successful one.
		return wcscpy_s((char*)_Dest, 200uL, _Source);
	}

	internal unsafe static char* wcschr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		// Forwards to FindCharacter in MinoBexEngine and returns its pointer unchanged.
		return FindCharacter(_Str, _Ch);
	}

	internal unsafe static long TimeSpanGetValue(TTimeSpan* b)
	{
		// Reads the 8-byte slot that TimeSpanConstruct writes.
		return *(long*)b;
	}

	/// <summary>
	/// Returns false when no handler is attached, which the scheduler takes as the command not
	/// being performed.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SchedulerDoCommandCallback(Win.Scheduler.CBackApiHalpper* b, int ItemID, ObviVia.ECommand.Values cmd, char* param)
	{
		if (Win.Scheduler.List.OnDoCommand != null)
		{
			// The command is cast numerically from ObviVia.ECommand to Win.Scheduler.ECommand, so
			// both enums need the same numeric value for each command.
			return Win.Scheduler.List.OnDoCommand(ItemID, (Win.Scheduler.ECommand)cmd, new string(param));
		}
		return false;
	}

	/// <summary>
	/// Reports success even without a subscriber, so the scheduler never treats a missing handler
	/// as a failure.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SchedulerListUpdatedCallback(Win.Scheduler.CBackApiHalpper* b)
	{
		if (Win.Scheduler.List.OnUpdateSchedulerList != null)
		{
			// The handler is invoked with no arguments.
			Win.Scheduler.List.OnUpdateSchedulerList();
		}
		// true is returned whether or not a handler ran.
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SchedulerErrorCallback(Win.Scheduler.CBackApiHalpper* b, int ItemID, ObviVia.EErrors.Values er)
	{
		if (Win.Scheduler.List.OnError != null)
		{
			// Only the error code reaches the handler, cast numerically from ObviVia.EErrors to
			// Win.Scheduler.EError, so those enums must also line up value for value.
			Win.Scheduler.List.OnError((Win.Scheduler.EError)er);
		}
		// Reports true whether or not OnError had a subscriber.
		return true;
	}

	/// <summary>
	/// Every item notification is acknowledged as true and otherwise ignored.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SchedulerItemCallback(Win.Scheduler.CBackApiHalpper* b, [MarshalAs(UnmanagedType.U1)] bool start, TDateTime start_time, ObviVia.SItem* Item)
	{
		return true;
	}
}
