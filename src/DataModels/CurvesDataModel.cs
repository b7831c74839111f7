/*
 * A data model for curves whose optional data is a list of floats. It is built from a filter and
 * an effect handed to the base.
 */
using System.Collections.Generic;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Effects;

namespace Luminar.Filters.DataModels
{
    public class CurvesDataModel : OptionalDataModel<List<float>>
    {
        public CurvesDataModel(IFilterModel filter, IEffectDTO effect)
            : base(filter, effect)
        {
        }
    }
}
