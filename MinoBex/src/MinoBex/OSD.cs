using System;
using System.Drawing;
using System.Windows.Forms;

namespace MinoBex
{
    /// <summary>отображение изображений на экране поверх видео</summary>
    public struct OSD
    {
        /// <summary>получить максимальное число canvas окон</summary>
        public static int GetMaxWindowCount()
        {
            return Module1.OSD_GetMaxWindowCount(0);
        }

        /// <summary>удалить окно. После возврата из функции модуль его уже не рисует!</summary>
        public static unsafe void Destroy(IntPtr id)
        {
            // After this returns the module no longer draws the window, so its image may be
            // released.
            Module1.OSD_DeleteWindow(id.ToPointer());
        }

        /// <summary>отрисовать изображение</summary>
        public static void Draw(IntPtr id, Image gr)
        {
        }

        public class OSDWindowParams
        {
            /// <summary>
            /// Edges are stored as left, top, bottom, right rather than as a position and size.
            /// </summary>
            public int Left;
            public int Top;
            public int Bottom;
            public int Right;
            public bool bAutoHide;
            public bool bRadioMode;
        }
    }
}
