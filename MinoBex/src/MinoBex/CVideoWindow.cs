/*
 * Wraps the engine's video surface for one graph. The constructor registers this object with the
 * graph. Create embeds the surface in a parent control's window at a given rectangle. Every other
 * method passes the graph's ID to a native call to move the surface, take a screenshot, read pause
 * state, or get and set zoom, ratio, letterbox and 3D format. The static input handlers are shared
 * by all instances, and Dispose only reaches an empty OnDestroy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ChListFormat;
using System.Runtime.InteropServices;


namespace MinoBex
{
    
    public class CVideoWindow : IDisposable
    {
		/// <summary>
		/// The window handle of the parent given to Create, or IntPtr.Zero before Create runs.
		/// </summary>
		internal IntPtr m_Parent;
		internal CGraph m_GraphID;
		internal object m_Tag;
		public String m_DefaultCaption;
		public COSD m_OSD;

		/// <summary>
		/// Mouse and key input on the video surface, raised by the engine's video window.
		/// </summary>
		public static MouseEventHandler OnMouseDown;
		public static MouseEventHandler OnMouseUp;
		public static MouseEventHandler OnMouseDoubleClick;
		public static KeyEventHandler OnKeyDown;
				
		//===========================================
		public CVideoWindow(CGraph graph)//public methods
		//===========================================
		{
			m_GraphID = graph;
			// Registers this window with the graph it was given, and GetID later returns that same
			// graph.
			m_GraphID.SetVideoWindow(this);
			m_OSD.SetOwner(this);
			m_Parent = IntPtr.Zero; 
			m_Tag = null;
		}

		//===========================================
		private void OnDestroy()
		//===========================================
		{
			
		}

		//===========================================
		[return:MarshalAs(UnmanagedType.U1)]
		public unsafe bool Create(Rectangle rc, Control parent)
		//===========================================
		{
			// The engine puts the video surface into the parent window at rc (client coordinates).
			m_Parent = parent.Handle;
			// m_Parent is stored before the native call, so GetParentHwnd returns it even when
			// creation fails. Reading parent.Handle makes WinForms create the control's window if
			// it has none yet.
			TCreateVideoWindowParams p;
			p.m_Graph = m_GraphID.GetID();
			// ToPointer turns the managed handle into the native window pointer type that the
			// parameter block expects.
			p.m_Parent = (HWND__*)m_Parent.ToPointer();
			p.m_Rect = ToRect(rc);
			return Module1.VideoWindow_Create(&p);
		}

		//===========================================
		[return:MarshalAs(UnmanagedType.U1)]
		public unsafe bool MoveWindow(Rectangle rc)
		//===========================================
		{
			tagRECT r = ToRect(rc);
			return Module1.VideoWindow_MoveWindow(m_GraphID.GetID(), &r);
		}

		//===========================================
		[return:MarshalAs(UnmanagedType.U1)]
		public unsafe bool CreateScreenShot(string fileName)
		//===========================================
		{
			// fixed pins the string and yields a pointer to its characters, which stays valid only
			// inside the block. A null fileName gives a null pointer.
			fixed (char* p = fileName)
			{
				return Module1.VideoWindow_CreateScreenShot(m_GraphID.GetID(), p);
			}
		}

		/// <summary>
		/// Converts a Rectangle to edge coordinates: x 10, y 20, width 300 and height 200 give left
		/// 10, top 20, right 310 and bottom 220.
		/// </summary>
		private static tagRECT ToRect(Rectangle rc)
		{
			tagRECT r;
			r.left = rc.Left;
			r.top = rc.Top;
			r.right = rc.Right;
			r.bottom = rc.Bottom;
			return r;
		}

		//===========================================
		public CGraph GetID()
		//===========================================
		{
			return m_GraphID;
		}

		//===========================================
		public IntPtr GetParentHwnd()
		//===========================================
		{
			return m_Parent;
		}

		//===========================================
		public Object GetTag()
		//===========================================
		{
			return m_Tag;
		}

		//===========================================
		[return:MarshalAs(UnmanagedType.U1)]
		public bool IsPaused()
		//===========================================
		{
			// Pause state is asked of the playback side through the same graph ID, not of the
			// window itself.
			return Module1.Playback_IsPaused(m_GraphID.GetID());
		}

		//===========================================
        public int GetZoom()
		//===========================================
		{
			return Module1.VideoWindow_GetVideoZoom(m_GraphID.GetID());

		}

		//===========================================
		[return:MarshalAs(UnmanagedType.U1)]
        public bool SetZoom2(int v)
		//===========================================
		{
			return Module1.VideoWindow_SetVideoZoom(m_GraphID.GetID(), v);

		}

		//===========================================
		public ERatio GetRatio()
		//===========================================
		{
			// The engine's value is cast straight to ERatio and SetRatio casts it back, so both
			// enums must keep the same numbers for each ratio.
			return (ERatio)Module1.VideoWindow_GetVideoRatio(m_GraphID.GetID());
		}
	
		//===========================================
		[return:MarshalAs(UnmanagedType.U1)]
		public bool SetRatio(ERatio b)
		//===========================================
		{
			return Module1.VideoWindow_SetVideoRatio(m_GraphID.GetID(), (TAVSettings.ERatio)b);
		}

		//===========================================
		public ELetterBox GetLetterBox()
		//===========================================
		{
			// Uses the same direct cast as GetRatio, so ELetterBox and the engine's letterbox enum
			// must stay numerically aligned.
			return (ELetterBox)Module1.VideoWindow_GetLetterBox(m_GraphID.GetID());
		}
	
		//===========================================
		[return:MarshalAs(UnmanagedType.U1)]
		public bool SetLetterBox(ELetterBox lb)
		//===========================================
		{
			return Module1.VideoWindow_SetLetterBox(m_GraphID.GetID(), (TAVSettings.ELetterBox)lb);
		}

        //===========================================
        public E3DFormat Get3DFormat()
        //===========================================
        {
            // Uses the same direct cast, so E3DFormat must match the engine's E3DFormat.Values
            // number for number.
            return (E3DFormat)Module1.VideoWindow_Get3DFormat(m_GraphID.GetID());
        }

        //===========================================
        [return:MarshalAs(UnmanagedType.U1)]
        public bool Set3DFormat(E3DFormat lb)
        //===========================================
        {
            return Module1.VideoWindow_Set3DFormat(m_GraphID.GetID(), (ChListFormat.E3DFormat.Values)lb);
        }

        //===========================================
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        //===========================================
        {
            // Only the disposing path calls OnDestroy, which is empty, and no finalizer is
            // declared in this class.
            if (b)
            {
                OnDestroy();
            }
        }

        //===========================================
        public void Dispose()
        //===========================================
        {
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object once it has been disposed.
            GC.SuppressFinalize(this);
        }									
    }

}
