namespace Native
{
    /// <summary>
    /// Win32 constants the message filter tests.
    /// </summary>
    class WIN32_API
    {
        public enum Message
        {
            WM_KEYDOWN = 0x0100,
            WM_MOUSEWHEEL = 0x020A
        }
    }
}
