// Stand-in for WMI's System.Management.ManagementObject, which Mono does not implement.
// It holds only what Form1.getDiskStats calls: a win32_logicaldisk by device id, Get(), and
// the "size" and "FreeSpace" properties, read from the mounted drives at each call.
using System;
using System.IO;

namespace System.Management
{
	public class ManagementObject
	{
		private string deviceID;
		private DriveInfo drive;

		/// <summary>
		/// path is win32_logicaldisk.deviceid="XX"
		/// </summary>
		public ManagementObject(string path)
		{
			deviceID = path.Split('"')[1];
		}

		/// <summary>
		/// The logical disk is the mounted drive whose root is the longest start of the device id.
		/// </summary>
		public void Get()
		{
			drive = null;
			foreach(DriveInfo tmpDrive in DriveInfo.GetDrives())
			{
				if(deviceID.StartsWith(tmpDrive.Name, StringComparison.Ordinal) && (null == drive || drive.Name.Length < tmpDrive.Name.Length))
				{
					drive = tmpDrive;
				}
			}

			if(null == drive)
			{
				throw new Exception("Not found");
			}
		}

		public object this[string propertyName]
		{
			get
			{
				switch(propertyName)
				{
					case "size":
						return (ulong)drive.TotalSize;
					case "FreeSpace":
						return (ulong)drive.AvailableFreeSpace;
				}
				throw new Exception("Not found");
			}
		}
	}
}
