using LoaderDoc;

public partial class TrgAdaptor
{
    /// <summary>
    /// Opens the trace link for Code; Id holds the link id and IsOpen tells whether it opened.
    /// </summary>
    public void Open()
    {
        int linkId = Module1.TrgNetOpen(code);
        gId = linkId;
        isOpen = linkId > 0;
    }
}
