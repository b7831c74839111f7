/*
 * Abstract instrument view model built on the collapsible base. It keeps the instrument model for
 * FilterType and declares the state flags and filter items that derived instruments must supply.
 * It also exposes four lazily created commands whose handlers are left to subclasses. Delete,
 * remove-edit and quick-compare handlers are abstract, while the use handler and SetDefaults do
 * nothing unless overridden. Highlight changes reach listeners only when a subclass calls
 * RaiseHighlightedChanged.
 */
namespace Luminar.Filters.ViewModels.Base
{
	using System;
	using Common.Core.Interfaces.Instruments;
	using Common.Infrastructure.Enums;
	using Common.Infrastructure.Extensions;
	using Common.Infrastructure.Interfaces.Instruments;
	using Luminar.Core.Settings;
	using Luminar.DAM.Infrastructure.ViewModels;
	using Luminar.DAM.Infrastructure.ViewModels.Instruments;
	using Prism.Commands;
	using System.Collections.ObjectModel;
	using Luminar.Filters.Interfaces;

	public abstract class BaseInstrumentViewModel : CollapsibleViewModel, IInstrument, IHighlightable
	{
		/// <summary>
		/// FilterType and DebugDisplay read the filter type from this model on each access, so they
		/// follow whatever the model reports.
		/// </summary>
		private readonly IInstrumentModel _model;
		private DelegateCommand _deleteCommand;
		private DelegateCommand _removeEditCommand;
		private DelegateCommand<bool?> _filterQuickCompareCommand;
		private DelegateCommand<bool?> _isUseCommand;

		public abstract string Name { get; }
		public abstract bool IsHighlighted { get; }
		public event Action HighlightedChanged;
		public abstract bool IsAccessible { get; }
		public virtual bool IsMaskingAlwaysEnabled => false;
		public virtual bool IsQuickCompareVisible => true;
		public abstract bool IsFilterApplicable { get; }
		public abstract bool IsFilterChanged { get; }
		public abstract bool IsMaskingVisible { get; }
		public abstract bool IsMenuVisible { get; }
		public abstract bool IsRemoveEditVisible { get; }
		public virtual bool IsQuickCompare { get; set; }
		public string IconColor { get; set; }
		public abstract ObservableCollection<IFilterItem> Items { get; }
		public abstract bool IsFilterEnabled { get; set; }
		public virtual bool IsRawDevelop => false;
		public virtual bool IsRawDevelopEdit => false;
		/// <summary>
		/// Each command is created on first access and then reused, so bindings see the same
		/// instance; the bool? argument goes to the handler unchanged.
		/// </summary>
		public DelegateCommand<bool?> IsUseCommand => _isUseCommand ?? (_isUseCommand = new DelegateCommand<bool?>(IsUseCommandExecute));
		public DelegateCommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new DelegateCommand(DeleteCommandExecute));
		public DelegateCommand RemoveEditCommand => _removeEditCommand ?? (_removeEditCommand = new DelegateCommand(RemoveEditCommandExecute));
		public DelegateCommand<bool?> FilterQuickCompareCommand => _filterQuickCompareCommand ?? (_filterQuickCompareCommand = new DelegateCommand<bool?>(QuickCompareCommandExecute));
		public FilterType FilterType => _model.FilterType;
		public string DebugDisplay => FilterType.ToString();

		public virtual void SetDefaults()
		{
		}

		protected abstract void DeleteCommandExecute();
		protected abstract void RemoveEditCommandExecute();
		protected abstract void QuickCompareCommandExecute(bool? isQuickCompare);

		protected virtual void IsUseCommandExecute(bool? obj)
		{
		}

		protected BaseInstrumentViewModel(IInstrumentCollapser collapser, IInstrumentModel model)
			: base(collapser, model)
		{
			_model = model;
		}

		/// <summary>
		/// IsHighlighted is abstract with no setter here, so a subclass must call this after its
		/// highlight state changes or HighlightedChanged subscribers stay unaware.
		/// </summary>
		protected void RaiseHighlightedChanged()
		{
			HighlightedChanged?.Invoke();
		}
	}
}
