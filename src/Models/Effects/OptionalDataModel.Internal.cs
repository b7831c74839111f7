/*
 * Holds the state both parts of OptionalDataModel share: the effect DTO, which UpdateModel may
 * replace, and the parent filter. It also keeps the info text read at construction for Reset to
 * restore, and two value savers resolved from the application's Unity container.
 */
using System;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using ApplicationEnvironment = Common.Infrastructure.ApplicationEnvironment;
using Common.MVVM.PropertyValueExtensions;
using Luminar.Filters.ViewModels.Filters;
using Unity;
using Unity.Lifetime;

namespace Luminar.Filters.Models.Effects
{
	public partial class OptionalDataModel<T> : IValueEffectModel<T> where T : class
	{
		internal IEffectDTO EffectData { get; private set; }

		readonly string _optionalDataInfoOriginal;

		internal IFilterModel ParentFilter { get; }

		public bool IsValueChanged => EffectData.IsEffectChanged();

		FilterValuesSaver _filterValuesSaver;
		QuickCompareValueSaver _quickCompareValueSaver;

		public event Action ValueChanged;
		public event Action ValueRecreated;

		public OptionalDataModel(IFilterModel filter, IEffectDTO effect)
		{
			_filterValuesSaver = ApplicationEnvironment.IOContainer.Instance.Resolve<FilterValuesSaver>();
			_quickCompareValueSaver = ApplicationEnvironment.IOContainer.Instance.Resolve<QuickCompareValueSaver>();

			ParentFilter = filter;
			EffectData = effect;
			// This text is read once here, so later SetOptionalDataInfo calls do not change what
			// Reset restores.
			_optionalDataInfoOriginal = EffectData.OptionalDataInfo;
		}
	}
}
