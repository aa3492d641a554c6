/*
 * Migrates a device under its server and chooses the device model the target uses. CreateTarget
 * looks up a model wrapper in the server data and keeps it. The display titles and the
 * unknown-model warning read that kept wrapper, so before CreateTarget they give source-based
 * text. Channel migrations add themselves to ChannelMigrations during their own Initialize, which
 * feeds the all-duplicates warning.
 */
using CentralServer;
using Garvanex.Data;
using Garvanex.Infrastructure.Utililities;
using Garvanex.Infrastructure.Validation;
using Garvanex.Infrastructure.Validation.Generic;
using Garvanex.Migration.Properties;
using System.Collections.Generic;
using System.Linq;

namespace Garvanex.Migration.Migrations
{
    public class DeviceMigration : ResourceMigration<Device>
    {
        private static readonly Validator<DeviceMigration> DeviceMigrationValidator = new Validator<DeviceMigration>();

        /// <summary>
        /// Filled by ChannelMigration.Initialize, not by this class.
        /// </summary>
        public readonly IList<ChannelMigration> ChannelMigrations = new List<ChannelMigration>();

        /// <summary>
        /// Set by CreateTarget; null until then, or when no model matches.
        /// </summary>
        private DeviceModelWrapper _sourceWrapper;

        static DeviceMigration()
        {
            RegisterParent(x => x.ParentId, typeof(Server));
            // Marks ParentId as mandatory on both the source and the target side.
            RegisterDependency(x => x.ParentId, typeof(IResource), true, true);

            // Warns when no model was found, because CreateTarget then sets ModelId to 0.
            DeviceMigrationValidator.AddRule(
                x => x.TargetModelDisplayTitle,
                x => x.Target.ModelId > 0,
                x => string.Format(Resources.MigrationObjectDevice_Unknown_model, x.SourceDeviceDisplayTitle),
                ValidationSeverity.Warning);

            // A device with no channels does not raise this warning.
            DeviceMigrationValidator.AddRule(
                x => x.TargetModelDisplayTitle,
                x => !x.ChannelMigrations.Any() || !x.ChannelMigrations.All(c => c.IsDuplicate),
                x => Resources.MigrationObjectDevice_AllChannelsDuplicates,
                ValidationSeverity.Warning);
        }

        public DeviceMigration(Device source) : base(source, DeviceMigrationValidator) { }

        public DeviceMigration(Device source, DeviceModel sourceModel) : this(source)
        {
            SourceDeviceModel = sourceModel;
        }

        public DeviceModel SourceDeviceModel { get; set; }

        public string SourceDeviceDisplayTitle
        {
            get
            {
                if (_sourceWrapper == null)
                {
                    return GetSourceText();
                }
                // Without driver data the text is vendor and title only; with driver data, both go
                // through a resource format string.
                if (_sourceWrapper.DriverData == null)
                {
                    return GetModelDisplayTitle(_sourceWrapper.Vendor, _sourceWrapper.Title);
                }
                return string.Format(Resources.MigrationObjectDevice_SourceDeviceDisplayTitleFormat, GetModelDisplayTitle(_sourceWrapper.Vendor, _sourceWrapper.Title), _sourceWrapper.DriverData);
            }
        }

        /// <summary>
        /// Falls back to the source display title when no wrapper was found or its display title is
        /// null.
        /// </summary>
        public string TargetModelDisplayTitle => _sourceWrapper?.GetDisplayTitle() ?? SourceDeviceDisplayTitle;

        protected override ICSObject CreateTarget()
        {
            var d = (Device)base.CreateTarget();

            _sourceWrapper = FindSourceModel();

            d.ModelId = _sourceWrapper?.Id ?? 0;
            // Keeps the base object's config flags when no model matched.
            d.ConfigFlags = _sourceWrapper?.Capabilities ?? d.ConfigFlags;

            return d;
        }

        /// <summary>
        /// Lookup order is driver data, then vendor plus the source device title, then the source
        /// ModelId as a key. Example: a model with blank DriverData and a vendor set is matched on
        /// vendor and Source.Title.
        /// </summary>
        private DeviceModelWrapper FindSourceModel()
        {
            if (SourceDeviceModel != null)
            {
                if (!string.IsNullOrWhiteSpace(SourceDeviceModel.DriverData))
                {
                    // When driver data is present its result is returned even if it is null; the
                    // ModelId fallback is not tried.
                    return Context.ServerData.GetEntityMap<DeviceModelWrapper>().Values.FirstOrDefault(x => x.DriverData == SourceDeviceModel.DriverData);
                }
                else if (!string.IsNullOrWhiteSpace(SourceDeviceModel.Vendor) && !string.IsNullOrWhiteSpace(Source.Title))
                {
                    return Context.ServerData.GetEntityMap<DeviceModelWrapper>().Values.FirstOrDefault(x => x.Vendor == SourceDeviceModel.Vendor && x.Title == Source.Title);
                }
            }

            // Reached only when no SourceDeviceModel was given, or when both its driver data and
            // its vendor/title are blank.
            if (Source.ModelId > 0 && Context.ServerData.GetEntityMap<DeviceModelWrapper>().TryGetValue(Source.ModelId, out var model))
            {
                return model;
            }
            return null;
        }

        private string GetModelDisplayTitle(string vendor, string title)
        {
            return string.Format(Garvanex.Data.Properties.Resources.ServerDataExtensions_GetDisplayTitle_Format, vendor, title);
        }
    }
}
