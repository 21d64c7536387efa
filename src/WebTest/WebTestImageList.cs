namespace WindowsFormsApplication1.WebTest
{
    /// <summary>
    /// Indexes into the form's webTestImages list; each value is the position of its picture in
    /// Form1.Designer.cs.
    /// </summary>
    public enum WebTestImageList
    {
        LowLevelRequest = 1,
        Folder = 4,
        Comment = 9,
        Dictionary = 10,
        DataAdapter = 11,
        Timer = 14
    }
}
