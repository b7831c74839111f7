/*
 * Maps an effect's EffectType to the model class that wraps it and passes the parent filter and
 * the effect data to that model's constructor; the document argument is accepted but not used
 * here.
 */
using System;
using System.Collections.Generic;
using Common.Core.Interfaces;
using Common.Core.Interfaces.Filters;
using Common.Filters.Interfaces;
using Luminar.Filters.Models.Effects;
using Common.Infrastructure.Enums;


namespace Luminar.Filters.Models.Factories
{
    public class EffectsFactory : IEffectsFactory
    {
        public IEffectModel CreateEffect(IEffectDTO effect, IImageDocument document, IFilterModel parent)
        {
            switch (effect.EffectType)
            {
                case EffectType.Slider:
                    return new SliderModel(parent, effect);
                case EffectType.Switch:
                    return new ComboBoxModel(parent, effect);
                case EffectType.OptionalData:
                    // OptionalData is chosen by the runtime type of the payload, so the model's
                    // generic argument matches what it holds.
                    if (effect.OptionalData is string)
                    {
                        return new OptionalDataModel<string>(parent, effect);
                    }

                    if (effect.OptionalData is List<float>)
                    {
                        return new OptionalDataModel<List<float>>(parent, effect);
                    }
                    // A null payload gets the string model; any other payload type breaks out of
                    // the switch and reaches the exception below.
                    if (effect.OptionalData == null)
                    {
                        return new OptionalDataModel<string>(parent, effect);
                    }
                    break;
            }

            throw new NotImplementedException("Type effect not implemented.");
        }
    }
}
