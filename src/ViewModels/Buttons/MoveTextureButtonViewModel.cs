/*
 * Paint button that opens the move-clipping view with a translated caption. Its start step awaits
 * an already completed task, and Escape unchecks it. Each call to Uncheck reports a turned-off
 * analytics event before the base leaves the view.
 */
namespace Luminar.Filters.ViewModels.Buttons
{
	using System.Threading.Tasks;
	using System.Windows.Input;
	using Common.Infrastructure.Common.Extensions;
	using Common.Infrastructure.Enums;
	using Common.Infrastructure.Logics.Special;
	using Common.Localizer.Helpers;
	using Common.Web.Helpers;
	using Luminar.Filters.Models;

	public class MoveTextureButtonViewModel : PaintButtonViewModel
	{
		public MoveTextureButtonViewModel(FilterModel filterModel, string buttonText)
			: base(filterModel, buttonText.Translate(), NavigationToViewEnum.MoveClipping)
		{
		}

		public async Task StartMoveTextureAsync()
		{ 
			await Task.CompletedTask;
		}

		protected override void StartPaint()
		{
			StartMoveTextureAsync().DontAwaitLogError();
		}

		protected override void OnEscapeKeyDownEvent(KeyEventArgs e)
		{
			Uncheck();
		}

		public override void Uncheck()
		{
			Analytics.Send(AnalyticsEventsEnum.FilterManager_BasicFilters_MoveClipping_Turned_Off);
			base.Uncheck();
		}
	}
}
