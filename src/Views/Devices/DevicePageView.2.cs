using Garvanex.Controls.Extensions.GridControl;
using Garvanex.Controls.Extensions.GridControl.DataConverter;
using Garvanex.Controls.GridControls.DataConverter;
using DevExpress.XtraEditors;

namespace Garvanex.Migration.Views.Devices
{
    /// <summary>
    /// Shown for DevicePageViewModel through the View attribute on that class.
    /// </summary>
    public class DevicePageView
    {
    }
}
