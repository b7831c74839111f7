/*
 * Slider view model for a given layer whose manipulation command publishes a ShowGridLines event
 * through the shared event aggregator.
 */
using Common.Core.Interfaces.Instruments;
using Prism.Commands;
using Luminar.Filters.ViewModels.BaseEffects;
using Luminar.Filters.Models;
using Common.Filters.Interfaces;
using Common.Infrastructure.ImageProcessing.Layers;
using Common.Infrastructure.Logics;
using Common.Infrastructure.Events.UIEvents;

namespace Luminar.Filters.ViewModels.Sliders
{
	public class GridSliderViewModel: SliderViewModel
	{
		protected DelegateCommand<bool?> _manipulationCommand;

		#region Constructors

		public GridSliderViewModel(ISliderEffectModel effect, LayerInfo layerInfo)
			: base(effect, layerInfo)
		{
		}

		#endregion

		#region Commands

		public virtual DelegateCommand<bool?> ManipulationCommand
		{
			get
			{
				// Built on first read; subclasses can replace it through the protected setter,
				// which also notifies bindings.
				if (_manipulationCommand == null)
				{
					_manipulationCommand = new DelegateCommand<bool?>(ManipulationCommandExecute);
				}

				return _manipulationCommand;
			}
			protected set
			{
				_manipulationCommand = value;
				RaisePropertyChanged(nameof(ManipulationCommand));
			}
		}

		protected virtual void ManipulationCommandExecute(bool? value)
		{
            // A null argument publishes nothing; true or false is published unchanged.
            if (value.HasValue)
            {
                EventContainer.EventInstance.EventAggregator.GetEvent<ShowGridLines>().Publish(value.Value);
            }
        }

		#endregion
	}
}
