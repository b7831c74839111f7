using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using Common.Core.Interfaces;
using Common.MVVM;
using Luminar.DAM.Infrastructure.ViewModels;
using Luminar.Filters.Models;
using MiplWrapper;
using Prism.Commands;

namespace Luminar.Filters.ViewModels
{
    /// <summary>
    /// Base of one filter's panel. Derived classes set their model after this constructor, so
    /// nothing here reads GetModel() before a binding or a caller asks for it. Besides the hooks the
    /// derived panels use, it drives the panel header: enable, wrap, select, reset, delete, the
    /// mask menu and the blend mode.
    /// </summary>
    public abstract class BaseFilterViewModel : ObservableItem, IHighlightable
    {
        #region [  Fields  ]

        /// <summary>
        /// Keeps the blend-mode selector shown in the panel whatever the menu says.
        /// </summary>
        protected bool _isBlendModeForcedVisible;

        private BitmapSource _imageMask;
        private bool _isSelectedLayout;
        private bool _isBlendModeShown;

        private DelegateCommand _selectCommand;
        private DelegateCommand _resetCommand;
        private DelegateCommand _deleteCommand;
        private DelegateCommand _editMaskCommand;
        private DelegateCommand _fillMaskCommand;
        private DelegateCommand _invertMaskCommand;
        private DelegateCommand _removeMaskCommand;
        private DelegateCommand _copyMaskCommand;
        private DelegateCommand _pasteMaskCommand;
        private DelegateCommand _showBlendModeCommand;
        private DelegateCommand<MiplBlendMode?> _setBlendModeCommand;
        private DelegateCommand<MiplBlendMode?> _previewBlendModeCommand;

        #endregion

        #region [  Properties  ]

        /// <summary>
        /// Set by the provider; told which layout (this filter's DTO) a mode such as painting or
        /// setting the orientation now works on.
        /// </summary>
        public Action<ILayout> ActiveModeLayoutChanged { get; set; }

        public string Name => GetModel().Name;

        /// <summary>
        /// The header's on/off switch. The local flag changes at once; the host's FilterUpdated
        /// brings the DTO's state back later.
        /// </summary>
        public bool IsFilterEnabled
        {
            get => GetModel().IsFilterEnabled;
            set
            {
                var model = GetModel();
                model.IsFilterEnabled = value;
                model.UpdateEnabled(value);
                RaisePropertyChanged();
            }
        }

        public bool IsFilterWrapped
        {
            get => GetModel().IsFilterWrapped;
            set => SetIsFilterWrapped(value);
        }

        public bool IsSelectedLayout
        {
            get => _isSelectedLayout;
            set => SetProperty(ref _isSelectedLayout, value);
        }

        public ILayout SelectedLayout { get; set; }

        public virtual BitmapSource ImageMask
        {
            get => _imageMask;
            set => SetProperty(ref _imageMask, value);
        }

        /// <summary>
        /// Shows the header's mask brush button (EditMaskCommand).
        /// </summary>
        public bool ShowButtonBrush { get; protected set; } = true;

        /// <summary>
        /// Shows the header's on/off switch (IsFilterEnabled).
        /// </summary>
        public bool ShowButtonFilter { get; protected set; } = true;

        public MiplBlendMode BlendMode => GetModel().BlendMode;

        public IEnumerable<MiplBlendMode> BlendModes => Enum.GetValues(typeof(MiplBlendMode)).Cast<MiplBlendMode>();

        /// <summary>
        /// The blend-mode selector is shown in the panel when forced, when the menu asked for it
        /// or when the filter's blend mode is no longer the default one.
        /// </summary>
        public bool IsBlendModeVisible => _isBlendModeForcedVisible || _isBlendModeShown || GetModel().IsBlendModeChanged;

        /// <summary>
        /// False: the header menu has one blend item (ShowBlendModeCommand) that shows the selector
        /// in the panel. True: the header menu lists the blend modes itself (SetBlendModeCommand).
        /// </summary>
        public bool IsBlendModeSubMenu { get; private set; }

        public DelegateCommand SelectCommand => _selectCommand ?? (_selectCommand = new DelegateCommand(SelectCommandExecute));

        public DelegateCommand ResetCommand => _resetCommand ?? (_resetCommand = new DelegateCommand(ResetCommandExecute));

        public DelegateCommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new DelegateCommand(DeleteCommandExecute));

        public DelegateCommand EditMaskCommand => _editMaskCommand ?? (_editMaskCommand = new DelegateCommand(EditMaskCommandExecute));

        public DelegateCommand FillMaskCommand => _fillMaskCommand ?? (_fillMaskCommand = new DelegateCommand(FillMaskCommandExecute));

        public DelegateCommand InvertMaskCommand => _invertMaskCommand ?? (_invertMaskCommand = new DelegateCommand(InvertMaskCommandExecute, IsMaskExist));

        public DelegateCommand RemoveMaskCommand => _removeMaskCommand ?? (_removeMaskCommand = new DelegateCommand(RemoveMaskCommandExecute, IsMaskExist));

        public DelegateCommand CopyMaskCommand => _copyMaskCommand ?? (_copyMaskCommand = new DelegateCommand(CopyMaskCommandExecute, IsMaskExist));

        public DelegateCommand PasteMaskCommand => _pasteMaskCommand ?? (_pasteMaskCommand = new DelegateCommand(PasteMaskCommandExecute, PasteMaskCommandCanExecute));

        public DelegateCommand ShowBlendModeCommand => _showBlendModeCommand ?? (_showBlendModeCommand = new DelegateCommand(ShowBlendModeCommandExecute));

        public DelegateCommand<MiplBlendMode?> SetBlendModeCommand => _setBlendModeCommand ?? (_setBlendModeCommand = new DelegateCommand<MiplBlendMode?>(SetBlendModeCommandExecute));

        /// <summary>
        /// Previews the mode under the pointer; a null parameter (menu closed) previews the
        /// filter's own mode again.
        /// </summary>
        public DelegateCommand<MiplBlendMode?> PreviewBlendModeCommand => _previewBlendModeCommand ?? (_previewBlendModeCommand = new DelegateCommand<MiplBlendMode?>(PreviewBlendModeCommandExecute));

        #endregion

        #region [  Methods  ]

        public abstract FilterModel GetModel();

        public virtual void OnCurrentActiveLayoutChanged(ILayout layout)
        {
        }

        /// <summary>
        /// Called after the model's DTO, an effect or the mask changed: the header reads the model
        /// again.
        /// </summary>
        public virtual void UpdateFilter()
        {
            RaisePropertyChanged(nameof(Name));
            RaisePropertyChanged(nameof(IsFilterEnabled));
            RaisePropertyChanged(nameof(IsFilterWrapped));
            RaisePropertyChanged(nameof(BlendMode));
            RaisePropertyChanged(nameof(IsBlendModeVisible));

            _invertMaskCommand?.RaiseCanExecuteChanged();
            _removeMaskCommand?.RaiseCanExecuteChanged();
            _copyMaskCommand?.RaiseCanExecuteChanged();
            _pasteMaskCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Wrapping is kept on the model and sent to the host, so the DTO keeps it.
        /// </summary>
        public void SetIsFilterWrapped(bool isFilterWrapped)
        {
            var model = GetModel();
            if (model.IsFilterWrapped == isFilterWrapped)
            {
                return;
            }

            model.IsFilterWrapped = isFilterWrapped;
            model.IsFilterWrappedChange(isFilterWrapped);
            RaisePropertyChanged(nameof(IsFilterWrapped));
        }

        protected void SetActiveModeLayoutToCurrent()
        {
            ActiveModeLayoutChanged?.Invoke(GetModel().GetDTO());
        }

        protected object GetExpandedEffectData(string key)
        {
            return GetModel().GetExpandedFilterData(key);
        }

        protected void SetBlendMenuItemType()
        {
            IsBlendModeSubMenu = true;
            RaisePropertyChanged(nameof(IsBlendModeSubMenu));
        }

        private void SelectCommandExecute()
        {
            GetModel().SetSelected();
        }

        private void ResetCommandExecute()
        {
            GetModel().Reset();
        }

        private void DeleteCommandExecute()
        {
            GetModel().Delete();
        }

        /// <summary>
        /// The filter is put in the document and selected, then becomes the layout the brush works
        /// on.
        /// </summary>
        private void EditMaskCommandExecute()
        {
            GetModel().PrepareModelForEditMask();
            SetActiveModeLayoutToCurrent();
        }

        private void FillMaskCommandExecute()
        {
            var model = GetModel();
            model.AddToDocumentIfNeed();
            model.FillFilterMask();
        }

        private void InvertMaskCommandExecute()
        {
            GetModel().InvertFilterMask();
        }

        private void RemoveMaskCommandExecute()
        {
            GetModel().RemoveFilterMask();
        }

        private void CopyMaskCommandExecute()
        {
            GetModel().CopyFilterMask();
        }

        private void PasteMaskCommandExecute()
        {
            var model = GetModel();
            model.AddToDocumentIfNeed();
            model.PasteFilterMask();
        }

        private bool IsMaskExist()
        {
            return GetModel().IsFilterMaskExist();
        }

        /// <summary>
        /// The masks service reports whether a copied mask is there to paste.
        /// </summary>
        private bool PasteMaskCommandCanExecute()
        {
            return GetModel().CanCopyMask();
        }

        private void ShowBlendModeCommandExecute()
        {
            _isBlendModeShown = !_isBlendModeShown;
            RaisePropertyChanged(nameof(IsBlendModeVisible));
        }

        private void SetBlendModeCommandExecute(MiplBlendMode? blendMode)
        {
            if (blendMode == null)
            {
                return;
            }

            GetModel().SetBlendMode(blendMode.Value);
            RaisePropertyChanged(nameof(BlendMode));
            RaisePropertyChanged(nameof(IsBlendModeVisible));
        }

        private void PreviewBlendModeCommandExecute(MiplBlendMode? blendMode)
        {
            var model = GetModel();
            model.PreviewBlendMode(model.GetCurrentLayer().ID, blendMode ?? model.BlendMode);
        }

        #endregion
    }
}
