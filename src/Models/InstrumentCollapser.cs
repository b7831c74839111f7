/*
 * Tracks the one currently expanded collapsible. Expanding another one collapses the previous one
 * first, and the tracked item's instrument model is exposed as the current instrument.
 */
using Common.Core.Interfaces.Instruments;
using Common.Infrastructure.Interfaces.Instruments;
using System;
using System.Threading.Tasks;
using Common.Infrastructure.Common.Extensions;

namespace Luminar.Filters.Models
{
    public class InstrumentCollapser : IInstrumentCollapser, ICurrentInstrumentStorage
    {
        private ICollapsible _current;
        public IInstrumentModel CurrentInstrument => _current?.InstrumentModel;

        public async Task CollapseLastExpandedAsync(ICollapsible currentExpanded)
        {
            // Passing the item already tracked does nothing. Otherwise the previous item is
            // awaited through CollapseAsync(true) and only then replaced.
            if (_current != currentExpanded)
            {
                await CollapseCurrentAsync().FreeContext();
                _current = currentExpanded;
            }
        }
        /// <summary>
        /// Collapses synchronously through FastCollapse and forgets the item, leaving nothing
        /// tracked.
        /// </summary>
        public void FastCollapseLastExpanded()
        {
            CollapseCurrent();
            _current = null;
        }

        /// <summary>
        /// Clears the tracked item without collapsing it.
        /// </summary>
        void IInstrumentCollapser.ResetCurrent() => _current = null;
        private async Task CollapseCurrentAsync()
        {
            if (_current != null)
            {
                await  _current.CollapseAsync(true).FreeContext();
               
            }
        }

        private void CollapseCurrent()
        {
            _current?.FastCollapse();
        }
    }
}
