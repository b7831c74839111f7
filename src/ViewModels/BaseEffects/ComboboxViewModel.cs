using System;
using System.Collections.Generic;
using Luminar.Filters.Models;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    /// <summary>
    /// A drop-down whose selected index is the effect value; choosing an item commits it.
    /// </summary>
    public class ComboboxViewModel : BaseEffectViewModel
    {
        #region [  Properties  ]

        /// <summary>
        /// The item names from the filter's expanded data; null when the filter has none.
        /// </summary>
        public List<string> Items { get; }

        public int SelectedIndex
        {
            get => (int)Math.Round(Value);
            set
            {
                // A combo box writes -1 back while its items are being replaced; that is no choice.
                if (value < 0)
                {
                    return;
                }

                UpdateValueCommandExecute(value);
            }
        }

        #endregion

        #region [  c-tor  ]

        public ComboboxViewModel(EffectModel model, List<string> items) : base(model)
        {
            Items = items;
        }

        #endregion

        #region [  Methods  ]

        protected override void OnModelValueChanged()
        {
            base.OnModelValueChanged();
            RaisePropertyChanged(nameof(SelectedIndex));
        }

        #endregion
    }
}
