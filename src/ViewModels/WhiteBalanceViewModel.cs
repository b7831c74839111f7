/*
 * White balance item that switches between two color pickers, one for raw images and one for other
 * images, and toggles the white balance picker mode through navigation. It subscribes on the UI
 * thread to module navigation and picked-color events and forwards each to whichever picker is
 * current. It also registers its toggle and can-toggle handlers with the shared tools command
 * mediator. CheckVisibilityElements picks the picker from the model's raw flag, so events that
 * arrive before it is called go to the JPG picker chosen in the constructor.
 */
using System;
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Common.Core.DataModels.Layers;
using Common.Infrastructure.Enums;
using Common.Core.Events.DocumentEvents;
using Common.Infrastructure.Mediators;
using Common.Core.Interfaces.Instruments;
using Common.Infrastructure.Models;
using Common.ImageProcessing.Primitives;
using Prism.Commands;
using Prism.Events;
using Luminar.Filters.ViewModels.Base;
using Common.Infrastructure.ImageProcessing.Layers;
using Common.Infrastructure.Logics;
using Common.Infrastructure.Services.Interfaces;

namespace Luminar.Filters.ViewModels
{
	public class WhiteBalanceViewModel: BaseFilterItem
	{
		#region Fields

		private DelegateCommand _showPickerCommand;
		private ColorPickerViewModel _colorPicker;
		private readonly ColorPickerViewModel _rawColorPicker;
		private readonly ColorPickerViewModel _jpgColorPicker;
		private readonly IEventAggregator _eventAggregator;
		private readonly ICommonCommandMediatorContainer _mediator;
		private FilterModel _filterModel;

		#endregion

		#region Properties

		public ColorPickerViewModel ColorPicker
		{
		    get => _colorPicker;
		    set
		    {
		        SetProperty(ref _colorPicker, value);
		    }
		}

		#endregion

		#region Conctructors

		public WhiteBalanceViewModel(FilterModel filterModel)
		{
            _filterModel = filterModel;
			// Both pickers are created up front, so switching between them only swaps the
			// reference.
			_rawColorPicker = new ColorPickerViewModel(filterModel, DefaultLayerInfo.RawLayerInfo, "MIPLRawDevelopEffect");
			_jpgColorPicker = new ColorPickerViewModel(filterModel, DefaultLayerInfo.JpgLayerInfo, "MIPLDevelopCommonEffectID");
			ColorPicker = _jpgColorPicker;

			_mediator = CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>();
			_eventAggregator = EventContainer.EventInstance.EventAggregator;

			_eventAggregator.GetEvent<Common.Infrastructure.Events.Navigation.NavigationToModuleEvent>()
				.Subscribe(OnNavigationToModuleChanged, ThreadOption.UIThread);

			_eventAggregator.GetEvent<ColorPickerValueChanged>()
				.Subscribe(OnColorPickerValueChanged, ThreadOption.UIThread);

			SubscribeToColorPickerCommands();
		}

		#endregion

		#region Sommands

		public DelegateCommand ShowPickerCommand
		{
			get => _showPickerCommand ??
			       (_showPickerCommand = new DelegateCommand(ShowPickerCommandExecute));
		}

		#endregion

		#region Public methods

		public override void CheckVisibilityElements()
		{
			ColorPicker = _filterModel.IsFilterRaw ? _rawColorPicker : _jpgColorPicker;
		}

		public void OnNavigationToModuleChanged(NavigationToViewEnum view)
		{
			ColorPicker.OnNavigationToModuleChanged(view);
		}

		/// <summary>
		/// Only the current picker receives the picked value; the other picker is not updated.
		/// </summary>
		public void OnColorPickerValueChanged(TemperatureTint temperatureTint)
		{
			ColorPicker.SetTemperatureTintFromPixel(temperatureTint);
		}

		#endregion

		#region Private methods

		private void SubscribeToColorPickerCommands()
		{
			// These are assignments, not additions, so the most recently constructed instance owns
			// the mediator's color picker command.
			_mediator.ToolsCommands.ColorPicker.ActionExecute = ShowPickerCommandExecute;
			_mediator.ToolsCommands.ColorPicker.FunctionCanExecute = GetCanTogglePickerMode;
		}

		private void ToggleShowPicker()
		{
			// Toggle: in White_Balance mode it returns to Filter; otherwise it makes sure an edit
			// exists, then enters White_Balance. Neither navigation task is awaited.
			if (GetIsPickerMode())
			{
				NavigationManager.Instance.NavigateToModuleAsync(NavigationToViewEnum.Filter);
				return;
			}

			_filterModel.CreateEditIfNeed();
			NavigationManager.Instance.NavigateToModuleAsync(NavigationToViewEnum.White_Balance);
		}

		private static bool GetIsPickerMode()
		{
			return NavigationManager.Instance.IsCurrentModule(NavigationToViewEnum.White_Balance);
		}

		private void ShowPickerCommandExecute()
		{
			ToggleShowPicker();
		}

		private bool GetCanTogglePickerMode()
		{
			// Toggling is allowed only from the Filter or the White_Balance module.
			var currentModule = NavigationManager.Instance.GetCurrentModule();
			return currentModule == NavigationToViewEnum.Filter ||
			       currentModule == NavigationToViewEnum.White_Balance;
		}

		#endregion
	}
}
