using Teltetia.Core;
using Teltetia.Gui.Base;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// A property view with a live control tab. Unlike its parent, it shows that tab to users who
    /// may edit or view zone live control (the dialog restricts the zone controls for viewers);
    /// for other users the parent's rule stands.
    /// </summary>
    public class BasePropertyViewDualWithZoneControl : BasePropertyViewDual
    {
        protected bool _zoneControlAllowed;

        public BasePropertyViewDualWithZoneControl()
            : base()
        {
        }

        public BasePropertyViewDualWithZoneControl(UniverseEntity entity)
            : base(entity)
        {
        }

        protected override void ApplySecuritySettings()
        {
            base.ApplySecuritySettings();
            _zoneControlAllowed = SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsEditZoneLiveControlFeature))
                || SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsViewZoneLiveControlFeature));
            if (_zoneControlAllowed)
            {
                ShowAudioLiveControlTab();
            }
        }
    }
}
