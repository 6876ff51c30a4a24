/*
 * Carries no data; raising it only signals that the event occurred.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Tiger
{
    public class DriveDetectorEventArgs : EventArgs
    {
        public DriveDetectorEventArgs()
        {
        }
    }
}
