/*
 * Builds the label for a history step from a filter name, a filter type and an effect DTO, whose
 * effect name, optional data and info text are read once in the constructor. GetStepName chooses
 * the format by filter type. Most types give "filter: effect name". Others use the optional data,
 * the info text or a translated "Curve Modified" note.
 */
using Common.Core.Interfaces.Filters;
using Common.Infrastructure.Enums;
using Common.Infrastructure.Interfaces.History;
using Common.Localizer.Helpers;
using System.IO;

namespace Luminar.Filters.History
{
	public class HistoryNameBuilder : IHistoryNameBuilder
	{
		readonly string _filterName;
		readonly FilterType _filterType;
		readonly IEffectDTO _effectDTO;
		readonly string _effectMiplName;
		readonly object _effectOptionalData;
		string _optionalDataInfo;
		
		public HistoryNameBuilder(string filterName, FilterType filterType, IEffectDTO effectDTO)
		{
			_filterName = filterName;
			_filterType = filterType;
			_effectDTO = effectDTO;
			_effectMiplName = effectDTO.EffectName;
			_effectOptionalData = _effectDTO.OptionalData;
			_optionalDataInfo = _effectDTO.OptionalDataInfo;
		}

		public string GetStepName()
		{
			return GetStepName(_filterType);
		}

		string GetStepName(FilterType filterType)
		{
			string historyStepName;

			switch (filterType)
			{
				case FilterType.HDRTonemapping:
					// Under HDRTonemapping, only the MIPLCurveEffect effect appends the translated
					// note after the filter and effect names; every other effect gets the usual
					// two-part label.
					switch(_effectMiplName)
					{
						case "MIPLCurveEffect":
							historyStepName = GetCurvesName();
							break;

						default:
							historyStepName = _filterName + ": " + _effectDTO.Name;
							break;
					}
					break;

				case FilterType.GradientOverlay:
					historyStepName = GetOptionalHistoryName();
					break;

				case FilterType.TextureOverlay:
					historyStepName = GetTextureHistoryName();
					break;

				case FilterType.Clarity:
					historyStepName = GetTextureHistoryName();
					break;

				case FilterType.Curve:
					historyStepName = _filterName + ": " + TranslatorExtension.Translate("Curve Modified");
					break;

				default:
					historyStepName = _filterName + ": " + _effectDTO.Name;
					break;
			}
			return historyStepName;
		}

		string GetTextureHistoryName()
		{
			// Texture overlay and clarity both use this format. A string path is cut to its file
			// name, so "textures/grain.png" gives "Filter: grain.png". Any other optional data
			// leaves only the filter name.
			if (_effectOptionalData is string path)
			{
				string textureName = Path.GetFileName(path);
				return _filterName + ": " + textureName;
			}

			return _filterName;
		}

		string GetCurvesName()
		{
			return _filterName + ": " + _effectDTO.Name + ": " + TranslatorExtension.Translate("Curve Modified");
		}

		string GetOptionalHistoryName()
		{
			return _filterName + ": " + _optionalDataInfo;
		}
	}
}
