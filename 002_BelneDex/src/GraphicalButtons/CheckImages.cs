namespace BelneDex.GraphicalButtons
{
    /// <summary>
    /// Names of the images embedded in this assembly that a GraphicalCheckBox shows for each state
    /// when the page sets no image of its own. The images are plain placeholders for the missing art.
    /// </summary>
    public static class CheckImages
    {
        public static readonly string Unchecked = "BelneDex.resource.GraphicalCheckBox_unchecked.gif";
        public static readonly string Checked = "BelneDex.resource.GraphicalCheckBox_checked.gif";
        public static readonly string Gray = "BelneDex.resource.GraphicalCheckBox_gray.gif";
    }
}
