/*
 * Develop filter that reports through HeaderChanged whether the current edit is a raw develop. The
 * constructor subscribes to edits-manager and composer-storage events and Dispose removes those
 * subscriptions. Most handlers re-query IsDevelopRaw and raise HeaderChanged. Composer
 * initialisation is marshalled through the dispatcher and can also rebuild the DTO when the filter
 * is expanded.
 */
using System;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.ImageProcessing;
using Luminar.Filters.Edits;

namespace Luminar.Filters.Models.Filters
{
    public class DevelopFilterModel : FilterModel
    {
        public event Action<bool> HeaderChanged;
        private readonly IEditsManager _editsManager;
        private readonly IDispatcher _dispatcher;
        private readonly IImageComposerStorage _composerStorage;
        /// <summary>
        /// Masking is offered only while the base's IsFilterRaw flag is false.
        /// </summary>
        public override bool IsMaskingEnabled => !IsFilterRaw;

        public DevelopFilterModel(FiltersGroupModel filtersGroup, IFilterDTO filter, IImageDocument document,
            IEffectsFactory effectsFactory, IDispatcher dispatcher,
            IEditsManager editsManager, IMaskManager maskManager, IImageComposerStorage composerStorage) : base(
            filtersGroup, filter, document, effectsFactory, editsManager, maskManager)
        {
            _composerStorage = composerStorage;

            _editsManager = editsManager;
            _dispatcher = dispatcher;
            _editsManager.EditCreated += OnEditCreated;
            _editsManager.PresetAdded += OnPresetAdded;
            _composerStorage.ComposerInit += OnComposerInit;
            _composerStorage.LayerReseted += OnLayerReseted;
            _composerStorage.CurrentEditChanged += OnCurrentEditChanged;
        }


        private void OnLayerReseted()
        {
            HeaderChange();
        }

        private void OnCurrentEditChanged()
        {
            HeaderChange();
        }

        private void OnEditCreated()
        {
            HeaderChange();
        }

        private void OnPresetAdded()
        {
            HeaderChange();
        }

        /// <summary>
        /// The dispatched work reports false for a non-raw composer without querying the edits
        /// manager. For a raw composer it reports IsDevelopRaw, and if the filter is expanded and
        /// IsSetDevelopEdit returns true it calls ReinitDTO.
        /// </summary>
        private void OnComposerInit(bool isRaw)
        {
            _dispatcher.BeginInvoke(() =>
            {
                if (!isRaw)
                {
                    HeaderChanged?.Invoke(false);
                    return;
                }

                HeaderChange();
                if (IsFilterExpand && _editsManager.IsSetDevelopEdit())
                {
                    ReinitDTO();
                }
            });
        }

        /// <summary>
        /// Refreshes IsFilterRaw through the base before reading it, so the caller never gets a
        /// stale flag.
        /// </summary>
        public bool IsEditDevelopRaw()
        {
            SetIsFilterRaw();
            return IsFilterRaw;
        }

        private void HeaderChange()
        {
            HeaderChanged?.Invoke(_editsManager.IsDevelopRaw());
        }

        public override void StartExpand()
        {
            // The result is discarded. The call runs before the base starts expanding.
            _editsManager.IsSetDevelopEdit();
            base.StartExpand();
        }

        public override void StartCollapse()
        {
            // Raises the header notice before the base collapse runs.
            HeaderChange();
            base.StartCollapse();
        }

        /// <summary>
        /// Removes every handler added in the constructor. Without this, the edits manager and
        /// composer storage keep referencing this model and keep calling its handlers after
        /// disposal.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _editsManager.EditCreated -= OnEditCreated;
            _editsManager.PresetAdded -= OnPresetAdded;
            _composerStorage.ComposerInit -= OnComposerInit;
            _composerStorage.LayerReseted -= OnLayerReseted;
            _composerStorage.CurrentEditChanged -= OnCurrentEditChanged;
        }
    }
}
