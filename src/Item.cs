namespace GroupLauncher
{
    /// <summary>
    /// One file, folder or program of a group; serializable because it is saved with its group.
    /// </summary>
    [System.Serializable]
    public class Item
    {
        public string Path;

        public override string ToString()
        {
            return Path;
        }
    }
}
