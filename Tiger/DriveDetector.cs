using System.Windows.Forms;
using System.Security.Permissions;

namespace Tiger
{
	/// <summary>
	/// Represents a method that will handle the DeviceArrived,
	/// DeviceRemoved, and QueryRemove events of a DriveDetector 
	/// object.
	/// </summary>
	public delegate void DriveDetectorEventHandler( object sender, DriveDetectorEventArgs e );

}
