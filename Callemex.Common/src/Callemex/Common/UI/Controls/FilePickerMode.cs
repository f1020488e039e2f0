namespace CALLEMEX.Common.UI.Controls
{
    /// <summary>
    /// What FilePicker's browse button opens: a file to open, a file to save, or a folder.
    /// </summary>
    public enum FilePickerMode
    {
        OpenFile,
        SaveFile,
        PickDirectory
    }
}
