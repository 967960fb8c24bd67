namespace MinoBex.Dialogs
{
    // Managed mirrors of the engine's dialog enums: values are cast across unchanged. No value is
    // named in this product.
    public enum EDialogID { }
    public enum EResult { }
    public enum EOperation { }
    public enum EIptvRtpMode { }
    public enum EProtocol { }
    public enum EFormat { }
}
