/*
 * Pairs a device with its model as one source object.
 */
using CentralServer;

namespace Garvanex.Migration.SourceObjects
{
	public class SourceDevice
	{
		public Device Device { get; set; }

		public DeviceModel Model { get; set; }
	}
}
