/*
 * Base for instruments tied to a navigation module. The name is derived from the filter type and
 * translated, and expand and collapse results are mapped onto navigation. One changed flag drives
 * both IsFilterChanged and its inverse, IsRemoveEditVisible. Finishing an expand navigates to the
 * instrument's Mode and sends a filter-added analytics event; finishing a collapse returns to the
 * filters list only if that Mode is still current.
 */
namespace Luminar.Filters.ViewModels.Base
{
	using System.Collections.ObjectModel;
	using System.Threading.Tasks;
	using Common.Core.Interfaces.Instruments;
	using Common.Infrastructure.Common.Extensions;
	using Common.Infrastructure.Converters;
	using Common.Infrastructure.Enums;
	using Common.Infrastructure.Interfaces;
	using Common.Infrastructure.Interfaces.Instruments;
	using Common.Infrastructure.Logics;
	using Common.Infrastructure.Logics.Special;
	using Common.Localizer.Helpers;
	using Luminar.Filters.Interfaces;

	public abstract class InstrumentViewModel : BaseBrushViewModel
	{
		private bool _isChanged;
		private bool _isFilterEnabled;
		private readonly IAnalyticsSender _analyticsSender;
		public NavigationToViewEnum Mode { get; }
		public override string Name { get; }
		public virtual string NameOriginal { get; }
		public override bool IsAccessible => true;
		public override bool IsFilterApplicable => false;
		public override bool IsMaskingVisible => false;
		public override bool IsMenuVisible => false;
		public virtual bool IsLensIconVisible => true;
		public override bool IsFilterChanged => _isChanged;
		public override bool IsRemoveEditVisible => !_isChanged;
		public override ObservableCollection<IFilterItem> Items { get; } = new ObservableCollection<IFilterItem>();

		public override bool IsFilterEnabled 
		{ 
			get => _isFilterEnabled;
			set => SetProperty(ref _isFilterEnabled, value); 
		}

		protected InstrumentViewModel(NavigationToViewEnum mode, 
			IInstrumentCollapser collapser,
			IInstrumentModel model, IAnalyticsSender analyticsSender, bool isEnabled = true) 
			: base(collapser, model)
		{
			_isFilterEnabled = isEnabled;
			// NameOriginal stays untranslated and is what analytics send; Name holds its
			// translation.
			NameOriginal = FilterTypeToInstrumentNameConverter.GetInstrumentNameOriginal(FilterType);
			Name = NameOriginal.Translate();
			_analyticsSender = analyticsSender;
			Mode = mode;
		}

		protected override void ExpandFinished()
		{
			// The navigation task is not awaited, so the analytics event is sent without waiting
			// for navigation to finish.
			NavigationManager.Instance.NavigateToModuleAsync(Mode);
			SendFilterSelectedAnalytics();
		}

		protected override async Task FinishCollapseAsync()
		{
			// The guard leaves navigation alone if another module has already become current by
			// the time the collapse finishes.
			if (NavigationManager.Instance.IsCurrentModule(Mode))
			{
				await NavigationManager.Instance.NavigateToModuleAsync(NavigationToViewEnum.FiltersList).FreeContext();
			}
		}

		/// <summary>
		/// Both properties derive from _isChanged, so both notifications are raised; for example,
		/// SetChanged(true) makes IsFilterChanged true and IsRemoveEditVisible false.
		/// </summary>
		protected void SetChanged(bool isChanged)
		{
			_isChanged = isChanged;

			RaisePropertyChanged(nameof(IsFilterChanged));
			RaisePropertyChanged(nameof(IsRemoveEditVisible));
		}

		protected void SendFilterSelectedAnalytics()
		{
			_analyticsSender?.SendAnalyticsEvent(AnalyticsEventsEnum.Filter_added, NameOriginal);
		}
	}
}
