// Stand-in for the client's view of a server device model (Garvanex.Data.DeviceModelWrapper).
using CentralServer;

namespace Garvanex.Data
{
    public class DeviceModelWrapper
    {
        private readonly DeviceModel _model;

        public DeviceModelWrapper(DeviceModel model)
        {
            _model = model;
        }

        public int Id => _model.Id;

        public string Title => _model.Title;

        public string Vendor => _model.Vendor;

        public string DriverData => _model.DriverData;

        public DeviceCapabilities Capabilities => _model.Capabilities;

        /// <summary>
        /// Vendor and title, e.g. "ExampleVision EV-200"; just the title when there is no vendor.
        /// </summary>
        public string GetDisplayTitle()
        {
            if (string.IsNullOrWhiteSpace(Vendor))
                return Title;
            return string.Format(Properties.Resources.ServerDataExtensions_GetDisplayTitle_Format, Vendor, Title);
        }
    }
}
