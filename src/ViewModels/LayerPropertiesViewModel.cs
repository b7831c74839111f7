using Common.MVVM;
using Luminar.DAM.Infrastructure.ViewModels;
using Luminar.Filters.Models;
using Prism.Commands;

namespace Luminar.Filters.ViewModels
{
    /// <summary>
    /// The layer's amount slider under the filters. Moving it previews the amount, the commit
    /// command sends it to the layer, and SetAmount shows an amount the layer reports without a
    /// preview.
    /// </summary>
    public class LayerPropertiesViewModel : ObservableItem, IHighlightable
    {
        #region [  Fields  ]

        private readonly LayerPropertiesModel _model;
        private double _amount;
        private DelegateCommand<double?> _updateAmountCommand;

        #endregion

        #region [  Properties  ]

        public double Amount
        {
            get => _amount;
            set
            {
                if (SetProperty(ref _amount, value))
                {
                    _model.PreviewUpdateAmount(value);
                }
            }
        }

        /// <summary>
        /// The layer's amount is a percentage.
        /// </summary>
        public double Minimum => 0;

        public double Maximum => 100;

        public DelegateCommand<double?> UpdateAmountCommand => _updateAmountCommand ?? (_updateAmountCommand = new DelegateCommand<double?>(UpdateAmountCommandExecute));

        #endregion

        #region [  c-tor  ]

        public LayerPropertiesViewModel(FiltersGroupModel filtersGroupModel)
        {
            _model = new LayerPropertiesModel(filtersGroupModel);
        }

        #endregion

        #region [  Methods  ]

        public void SetAmount(double amount)
        {
            _amount = amount;
            RaisePropertyChanged(nameof(Amount));
        }

        private void UpdateAmountCommandExecute(double? amount)
        {
            if (amount == null)
            {
                return;
            }

            _model.UpdateAmount(amount.Value);
        }

        #endregion
    }
}
