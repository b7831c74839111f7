/*
 * Base for check buttons that enter a dedicated paint view. Checking creates an edit if needed,
 * subscribes to Escape, navigates to that view and then starts painting. Unchecking returns to the
 * previous module if that view is still current and drops the Escape subscription. The checked
 * state starts from whether the paint view is already current, and it clears when the current
 * layer changes or navigation goes elsewhere. Subclasses supply the paint start and the Escape
 * reaction.
 */
namespace Luminar.Filters.ViewModels.Buttons
{
	using System.Threading.Tasks;
	using System.Windows.Input;
	using Common.Core.Events.DocumentEvents;
	using Common.Core.Interfaces;
	using Common.Infrastructure.Common.Extensions;
	using Common.Infrastructure.Enums;
	using Common.Infrastructure.Events.Navigation;
	using Common.Infrastructure.Logics;
	using Common.Infrastructure.Logics.Special;
	using Common.UI.Events.KeyDownEvents;
	using Luminar.Filters.Models;
	using Prism.Events;

	public abstract class PaintButtonViewModel : CheckButtonViewModel
	{
		private readonly NavigationToViewEnum _paintViewType;
		private SubscriptionToken _escapeKeyEventSubscription;

		protected IEventAggregator EventAggregator { get; }
		protected FilterModel FilterModel { get; }

		protected PaintButtonViewModel(FilterModel filterModel, string buttonText, NavigationToViewEnum paintViewType)
			: base(buttonText)
		{
			FilterModel = filterModel;
			_paintViewType = paintViewType;

			// The initial state mirrors navigation, so a button created while its view is open
			// shows as checked.
			IsChecked = GetStartPaintChecked();

			EventAggregator = EventContainer.EventInstance.EventAggregator;

			// Both handlers are dispatched to the UI thread because they change IsChecked.
			EventAggregator.GetEvent<CurrentLayerChanged>().Subscribe(OnCurrentLayerChanged, ThreadOption.UIThread);
			EventAggregator.GetEvent<NavigationToModuleEvent>().Subscribe(OnNavigationToModuleChanged, ThreadOption.UIThread);
		}

		private bool GetStartPaintChecked() => NavigationManager.Instance.IsCurrentModule(_paintViewType);

		protected override void CheckCommandExecute()
		{
			// The toggle is decided from current navigation rather than IsChecked, so a press
			// while the paint view is open always leaves it.
			if (GetStartPaintChecked())
			{
				Uncheck();
				return;
			}

			CheckAsync().DontAwaitLogError(); 
		}

		public async Task CheckAsync()
		{
			// The edit and the Escape subscription are set up before navigation, and StartPaint
			// runs only after the navigation task completes.
			FilterModel.CreateEditIfNeed();

			SubscribeEscapeKeyEvent();

			await NavigationManager.Instance.NavigateToModuleAsync(_paintViewType).FreeContext();

			StartPaint();
		}

		public async Task UncheckAsync()
		{
			if (NavigationManager.Instance.IsCurrentModule(_paintViewType))
			{
				await NavigationManager.Instance.NavigateToPreviousModuleAsync();
			}

			UnsubscribeEscapeKeyEvent();
		}

		public virtual void Uncheck()
		{
			UncheckAsync().DontAwaitLogError();
		}

		protected abstract void StartPaint();
		
		protected abstract void OnEscapeKeyDownEvent(KeyEventArgs e);

		private void OnCurrentLayerChanged(ILayer layer)
		{
			IsChecked = false;
		}

		private void OnNavigationToModuleChanged(NavigationToViewEnum view)
		{
			// Navigating anywhere except this button's own view clears the check and stops
			// listening to Escape.
			if (view != _paintViewType)
			{
				IsChecked = false;
				UnsubscribeEscapeKeyEvent();
			}
		}

		private void SubscribeEscapeKeyEvent()
		{
			_escapeKeyEventSubscription = EventAggregator.GetEvent<EscapeKeyDownEvent>().Subscribe(OnEscapeKeyDownEvent, ThreadOption.UIThread);
		}

		private void UnsubscribeEscapeKeyEvent()
		{
			// A null token (Uncheck before any Check) or one already released (Uncheck after a
			// navigation away) finds no subscription and changes nothing.
			EventAggregator.GetEvent<EscapeKeyDownEvent>().Unsubscribe(_escapeKeyEventSubscription);
		}
	}
}
