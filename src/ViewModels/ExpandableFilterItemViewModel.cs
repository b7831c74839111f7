/*
 * Groups filter items under a titled, collapsible section. GetSubItems exposes the items copied at
 * construction, and SetIsVisible drives IsShowed. Toggling the section only sends an analytics
 * event carrying the parent filter name and the title.
 */
using Common.Infrastructure.Interfaces;
using Common.Infrastructure.Logics.Special;
using Common.MVVM;
using Luminar.Filters.Interfaces;
using Luminar.Filters.ViewModels.Base;
using Prism.Commands;
using System.Collections.Generic;
using System.Linq;

namespace Luminar.Filters.ViewModels
{
    public class ExpandableFilterItemViewModel : BaseFilterItem
    {
        private readonly string _parentFilterNameOriginal;
        private readonly IAnalyticsSender _analyticsSender;

        private DelegateCommand<bool?> _changeViewStateCommand;
        private bool _isShowed;
        private bool _isFirst;

        public List<IFilterItem> Items { get; }
        public bool IsExpandedByDefault { get; set; }
        public string Title { get; }
        public bool IsFirst
        {
            get => _isFirst;
            set
            {
                SetProperty(ref _isFirst, value); 
            }
        }
        public bool IsShowed { get => _isShowed;
            set => SetProperty(ref _isShowed, value); }
        public DelegateCommand<bool?> ChangeViewStateCommand => _changeViewStateCommand ??
                                                                (_changeViewStateCommand =
                                                                    new DelegateCommand<bool?>(ChangeViewStateExecute));

        /// <summary>
        /// The items are enumerated once into a list. The section starts visible, because IsShowed
        /// is true until SetIsVisible changes it.
        /// </summary>
        public ExpandableFilterItemViewModel(IEnumerable<IFilterItem> items,IAnalyticsSender analyticsSender, string title,  
            string parentFilterNameOriginal, bool isExpanded = false, bool isFirst = false)
        {
            Items = items.ToList();
            Title = title;
            IsExpandedByDefault = isExpanded;
            IsFirst = isFirst;
            IsShowed = true;

            _analyticsSender = analyticsSender;
            _parentFilterNameOriginal = parentFilterNameOriginal;
        }

        public override List<IFilterItem> GetSubItems()
        {
            return Items;
        }

        /// <summary>
        /// A null state counts as false.
        /// </summary>
        private void ChangeViewStateExecute(bool? isExpanded)
        {
            SendAnalytics(isExpanded.GetValueOrDefault());
        }

        private void SendAnalytics(bool isExpanded)
        {
            // true sends FilterSubmod_Collapsed and false sends FilterSubmod_Expanded. The payload
            // is a tuple of the parent filter name and Title.
            var eventName = isExpanded ? AnalyticsEventsEnum.FilterSubmod_Collapsed : AnalyticsEventsEnum.FilterSubmod_Expanded;
            _analyticsSender.SendAnalyticsEvent(eventName, (_parentFilterNameOriginal, Title));
        }

        public override void SetIsVisible(bool isVisible)
        {
            IsShowed = isVisible;
        }
    }
}
