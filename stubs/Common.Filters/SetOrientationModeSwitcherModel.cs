/*
 * Stand-in for the host's orientation-mode switcher (Common.Filters.Models): the gradient filters'
 * "set orientation" mode, which the host's image view runs. It is on for one layer and filter at a
 * time, and is switched off for the others when it moves; set again for the filter already in it,
 * it is switched off.
 */
using System;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;

namespace Common.Filters.Models
{
    public class SetOrientationModeSwitcherModel
    {
        private static (uint LayerID, uint FilterID)? _active;
        private static event Action Switched;

        private readonly uint _layerID;
        private readonly uint _filterID;

        public SetOrientationModeSwitcherModel(ILayer layer, IFilterDTO filter)
        {
            _layerID = layer?.ID ?? 0;
            _filterID = filter?.ID ?? 0;
            Switched += OnSwitched;
        }

        public event Action SetOrientationModeSwitchedOff;

        public bool IsSetOrientationMode => _active == (_layerID, _filterID);

        public void SetOrientation(ILayer layer, IFilterDTO filter)
        {
            var target = (layer?.ID ?? 0, filter?.ID ?? 0);
            _active = _active == target ? null : target;
            Switched?.Invoke();
        }

        private void OnSwitched()
        {
            if (!IsSetOrientationMode)
            {
                SetOrientationModeSwitchedOff?.Invoke();
            }
        }
    }
}
