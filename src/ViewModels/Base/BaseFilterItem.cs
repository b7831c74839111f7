/*
 * Base filter item with neutral defaults: no parameter name, visible for any layer, not raw, an
 * empty sub-item list and no-op visibility hooks, so subclasses override only what differs.
 */
using System.Collections.Generic;
using Common.Infrastructure.ImageProcessing.Layers;
using Common.MVVM;
using Luminar.Filters.Interfaces;

namespace Luminar.Filters.ViewModels.Base
{
	public abstract class BaseFilterItem : ObservableItem, IFilterItem
	{
		public virtual string GetParamName()
		{
			return null;
		}

		public virtual bool GetIsVisible(LayerInfo layerInfo)
		{
			return true;
		}

		public virtual bool IsRaw => false;

		public virtual void SetIsVisible(bool isVisible)
		{
		}

		public virtual List<IFilterItem> GetSubItems()
		{
			return new List<IFilterItem>();
		}

		public virtual void CheckVisibilityElements()
		{
		}
	}
}
