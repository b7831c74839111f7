namespace Luminar.Filters.ViewModels.Base
{
	using System;
	using System.Threading.Tasks;
	using Common.Core.Interfaces.Instruments;
	using Common.Infrastructure.Common.Extensions;
	using Common.Infrastructure.Interfaces.Instruments;
	using Common.MVVM;
	using Prism.Commands;

	/// <summary>
	/// Panel that expands and collapses with animation. The async expand and collapse wait until
	/// the view reports the animation finished, through the finished commands or a fast collapse.
	/// </summary>
	public abstract class CollapsibleViewModel : ObservableItem, ICollapsible
	{
		private readonly IInstrumentCollapser _collapser;
		/// <summary>
		/// Panels start collapsed, with no animation pending.
		/// </summary>
		private bool _isCollapsed = true;
		private Action _bringIntoViewAction;
		private bool _isCollapsedWithAnimationCompleted = true;
		private TaskCompletionSource<bool> _animationTaskSource;
		private DelegateCommand _expandFinishedCommand;
		private DelegateCommand _collapseFinishedCommand;
		private DelegateCommand _expandStartedCommand;
		private DelegateCommand _collapseStartedCommand;
		private DelegateCommand _expandHeaderMouseDownCommand;
		private DelegateCommand _loadedCommand;
		private bool _isExpandInProgress;

		public event Action<bool> CollapsedChanged;

		public IInstrumentModel InstrumentModel { get; }

		public bool IsCollapsed
		{
			get => _isCollapsed;
			protected set
			{
				SetProperty(ref _isCollapsed, value);
				// Raised on every set, even when the value is unchanged. The argument tells
				// listeners the collapse is part of expanding another panel.
				CollapsedChanged?.Invoke(_isExpandInProgress);
			}
		}

		public virtual bool DisplayBackground => true;

		public virtual bool IsCollapsedWithAnimationCompleted
		{
			get => _isCollapsedWithAnimationCompleted;

			private set => SetProperty(ref _isCollapsedWithAnimationCompleted, value);
		}

		public Action BringIntoViewAction
		{
			get => _bringIntoViewAction;
			set => SetProperty(ref _bringIntoViewAction, value);
		}

		public DelegateCommand ExpandHeaderMouseDownCommand => 
			_expandHeaderMouseDownCommand ?? (_expandHeaderMouseDownCommand = new DelegateCommand(OnMouseDownCommand));
		
		public DelegateCommand LoadedCommand => 
			_loadedCommand ?? (_loadedCommand = new DelegateCommand(OnLoadedCommand));

		public DelegateCommand ExpandStartedCommand => 
			_expandStartedCommand ?? (_expandStartedCommand = new DelegateCommand(OnExpandStartedCommand));

		public DelegateCommand ExpandFinishedCommand => 
			_expandFinishedCommand ?? (_expandFinishedCommand = new DelegateCommand(OnExpandFinishedCommand));

		public DelegateCommand CollapseStartedCommand => 
			_collapseStartedCommand ?? (_collapseStartedCommand = new DelegateCommand(OnCollapseStartedCommand));

		public DelegateCommand CollapseFinishedCommand => _collapseFinishedCommand ??
		                                                  (_collapseFinishedCommand =
			                                                  new DelegateCommand(OnCollapseFinishedCommand));

		protected CollapsibleViewModel(IInstrumentCollapser collapser, IInstrumentModel instrumentModel)
		{
			_collapser = collapser;
			InstrumentModel = instrumentModel;
		}

		public async Task ExpandAsync()
		{
			if (IsCollapsed)
			{
				// Collapses the previously expanded panel first, so at most one panel is open at a
				// time.
				await _collapser.CollapseLastExpandedAsync(this).KeepContext();

				StartExpand();

				// Don't use fire-and-forget! expand/collapse is heavy and other instruments buttons are just toggled
				await SetIsCollapsedAsync(false).FreeContext();
			}
			else
			{
				BringIntoViewAction?.Invoke();
			}
		}

		public async Task CollapseAsync(bool isExpandInProgress = false)
		{
			if (!IsCollapsed)
			{
				// Workaround to solve synchronization problem
				// Overlay can collapse filters but still be opened
				// Reset it to avoid collapsing new filters in the future
				_collapser.ResetCurrent();

				StartCollapse();

				// Mark that it is expand in collapse latest state
				_isExpandInProgress = isExpandInProgress;

				// Don't use fire-and-forget! expand/collapse is heavy and other instruments buttons are just toggled
				await SetIsCollapsedAsync(true).FreeContext();

				_isExpandInProgress = false;
			}
		}

		/// <summary>
		/// Collapses without waiting for the animation: the pending wait is released at once and
		/// the panel is marked as finished.
		/// </summary>
		public void FastCollapse()
		{
			if (!IsCollapsed)
			{
				_collapser.ResetCurrent();

				StartCollapse();

				SetIsFastCollapsed();
			}
		}

		public void BringIntoView()
		{
			BringIntoViewAction?.Invoke();
		}

		protected virtual void StartExpand()
		{
		}

		protected virtual void StartCollapse()
		{
		}

		protected virtual async Task SetIsCollapsedAsync(bool isCollapsed)
		{
			// The old wait is released before a new one starts, so an earlier caller never hangs.
			ResetAnimationTask();

			IsCollapsed = isCollapsed;

			// Waits until a finished command or a fast collapse completes the source.
			await WaitAnimationAsync().FreeContext();
		}

		private void SetIsFastCollapsed()
		{
			ResetAnimationTask();

			IsCollapsed = true;

			//for special case when we don't wait collapsing animation
			IsCollapsedWithAnimationCompleted = true;
			CompleteAnimation();
		}

		private void OnExpandFinishedCommand()
		{
			CompleteAnimation();

			ExpandFinished();
		}

		/// <summary>
		/// This method is called when we expanding an another filter.
		/// This occurs while the animation of tightening filter (collapse) is still running
		/// </summary>
		protected abstract void ExpandFinished();

		private async void OnCollapseFinishedCommand()
		{
			IsCollapsedWithAnimationCompleted = true;

			// The result is completed only after the collapse work finishes, so CollapseAsync
			// callers see that work done.
			await FinishCollapseAsync().KeepContext();

			CompleteAnimation();
		}

		/// <summary>
		/// This method is called when a filter is collapsed and the animation of tightening filter is completed
		/// </summary>
		protected abstract Task FinishCollapseAsync();

		private void ResetIsCollapsedWithAnimationCompleted()
		{
			if (!_isCollapsed)
			{
				// Only an expanded panel clears the flag, and a collapsed one keeps it true.
				IsCollapsedWithAnimationCompleted = false;
			}
		}

		private async Task WaitAnimationAsync()
		{
			//Wait thread will allow us to don't wait when popup will be opened below filters
			await _animationTaskSource.Task.FreeContext();
		}

		private void ResetAnimationTask()
		{
			CompleteAnimation();

			// Continuations run asynchronously, so completing from a UI command does not run the
			// waiting code inline.
			_animationTaskSource = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
		}

		private void CompleteAnimation()
		{
			//Wait thread will allow us to don't wait when popup will be opened below filters
			_animationTaskSource?.TrySetResult(true);
		}

		private void OnLoadedCommand()
		{
			//Do not reset it in another place
			ResetIsCollapsedWithAnimationCompleted();
		}

		private void OnMouseDownCommand()
		{
			if (IsCollapsed)
			{
				ExpandAsync().DontAwaitLogError();
			}
			else
			{
				CollapseAsync().DontAwaitLogError();
			}
		}

		private void OnCollapseStartedCommand()
		{
			// We have the collapse animation so there is a need in do some work before animation finish

			CollapseAsync().DontAwaitLogError();
		}

		private async void OnExpandStartedCommand()
		{
			// We don't have the expand animation.
			// Wait wile collapse process changer results state for all instruments and do expand just after it
			await ExpandAsync().KeepContext();

			ResetIsCollapsedWithAnimationCompleted();
		}
	}
}
