/*
 * Wraps an effect DTO whose value is an arbitrary optional data object, reads that object as T and
 * routes edits to the parent filter. Commits first call AddToDocumentIfNeed on the parent and then
 * hand it the DTO. Previews go to a separate parent method. ValueChanged, plus ValueRecreated on
 * Reset, lets listeners refresh.
 */
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.ViewModels.Filters;
using System.Collections.Generic;
using Unity;
using Unity.Lifetime;

namespace Luminar.Filters.Models.Effects
{
	public partial class OptionalDataModel<T> : IValueEffectModel<T> where T : class
	{
		public bool IsHidden => EffectData.IsHidden;

		public string Name => EffectData.Name;
		public string ParamName => EffectData.ParamName;
		public string EffectName => EffectData.EffectName;

		/// <summary>
		/// default(T) is null for any class T; the DTO's OptionalDataDefault is used only by Reset.
		/// </summary>
		public T DefaultValue => default(T);

		public string OptionalDataInfo { get => EffectData.OptionalDataInfo; private set => EffectData.OptionalDataInfo = value; }
		/// <summary>
		/// The as cast yields null when the stored data is not a T.
		/// </summary>
		public T Value => EffectData.OptionalData as T;

		public void UpdateOptionalDataWithoutRaisingEvent(object value)
		{
			EffectData.OptionalData = value;
		}

		public void UpdateModel(IEffectDTO effect, IImageDocument document)
		{
			EffectData = effect;
			RaiseValueChanged();
		}

		public void PreviewUpdateValue(object newOptionalData)
		{
			ParentFilter.AddToDocumentIfNeed();
			ParentFilter.PreviewSetOptionalData(EffectData, newOptionalData);
		}

		/// <summary>
		/// A null value stores and signals nothing, but the DTO's current data is still handed to
		/// the parent filter.
		/// </summary>
		public void UpdateValue(T value = null, bool saveToHistory = true)
		{
			ParentFilter.AddToDocumentIfNeed();

			if (value != null)
			{
				SetValue(value);
				RaiseValueChanged();
			}
			
			ParentFilter.SetOptionalData(EffectData, saveToHistory);
		}

		/// <summary>
		/// A null info is ignored. Otherwise the info is stored and logged under the parent's
		/// NameOriginal, but only when GetDTO returns a filter.
		/// </summary>
		public void SetOptionalDataInfo(string optionalDataInfo)
		{
			if (optionalDataInfo != null)
			{
				ParentFilter.AddToDocumentIfNeed();
				EffectData.OptionalDataInfo = optionalDataInfo;

				SaveAnalyticsData(optionalDataInfo);
			}
		}

		public void SetVisualValue(double value = 0)
		{
			// do not remove this. It is needed to update preview image
			RaiseValueChanged();
		}

		public void SetDefaultValue()
		{
			Reset();
		}

		public void UpdateEnabled(List<IEffectDTO> effects)
		{

		}

		public void Reset()
		{ 
			EffectData.OptionalData = EffectData.OptionalDataDefault;
			EffectData.OptionalDataInfo = _optionalDataInfoOriginal;
			RaiseValueChanged();
			RaiseValueRecreated();
		}

		void RaiseValueChanged()
		{
			ValueChanged?.Invoke();
		}

		void RaiseValueRecreated()
		{
			ValueRecreated?.Invoke();
		}

		public void SetValue(T value)
		{
			EffectData.OptionalData = value;
		}

		public void ResetParentFilter()
		{
			ParentFilter.Reset(false);
		}

		void SaveAnalyticsData(string value)
		{
			IFilterDTO parentFilter = ParentFilter.GetDTO();
			if (parentFilter != null)
			{
				_filterValuesSaver.SaveData(parentFilter.NameOriginal, EffectData, value);
				_quickCompareValueSaver.SetCurrentFilterName(parentFilter.NameOriginal);
			}
		}
	}

}
