using System;

namespace Tiger
{
    public delegate void DeleteSnapshotEventHandler(object sender, DeleteSnapshotEventArgs e);

    /// <summary>
    /// The snapshot that was deleted: the instrument's serial number and the snapshot folder.
    /// </summary>
    public class SnapshotItem
    {
        public readonly string Serial;
        public readonly string Folder;

        public SnapshotItem(string serial, string folder)
        {
            Serial = serial;
            Folder = folder;
        }
    }

    public class DeleteSnapshotEventArgs : EventArgs
    {
        public readonly SnapshotItem Item;

        public DeleteSnapshotEventArgs(SnapshotItem item)
        {
            Item = item;
        }
    }
}
