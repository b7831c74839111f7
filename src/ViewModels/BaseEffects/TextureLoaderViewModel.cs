/*
 * Lets the user pick a texture image file, stores its path in an optional-data model and shows a
 * preview taken from a preview collection resolved from the container. The preview is loaded
 * synchronously from the model value at construction and whenever the model reports a changed
 * value, and it is cleared when the value is recreated. Picking a file runs from the command
 * through LoadTexture and the file dialog to Loading. Loading updates the model and the preview on
 * a thread-pool task while IsShowProcessing is true.
 */
using Common.Core;
using Common.Files.Helpers;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Logics.Loggers;
using Common.MVVM;

using Luminar.Filters.Models.Effects;

using Prism.Commands;

using System;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using System.Threading.Tasks;
using Common.Core.Containers.Models;
using Luminar.Filters.Interfaces;
using Unity;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    public class TextureLoaderViewModel : ObservableItem, IFilterItem
    {
        #region Private members

        private readonly OptionalDataModel<string> _model;

        private BitmapSource _image;

        #endregion

        #region Commands

        private DelegateCommand _loadTextureCommand;
        public DelegateCommand LoadTextureCommand =>
            _loadTextureCommand ?? (_loadTextureCommand = new DelegateCommand(LoadTextureCommandExecute));

        #endregion

        #region Public members

        public TextureLoaderViewModel(OptionalDataModel<string> model)
        {
            _model = model;
            // Reads the ID of the filter that owns the model.
            _parentID = model.ParentFilter.GetDTO().ID;
            _image = LoadingPreview(_model.Value);
            _model.ValueChanged += NotifyValueChanged;
            _model.ValueRecreated += NotifyValueReset;
        }

        private uint _parentID;

        private bool _isShowProcessing;

        public bool IsShowProcessing
        {
            get { return _isShowProcessing; }
            set
            {
                if (_isShowProcessing == value) return;
                _isShowProcessing = value;
                RaisePropertyChanged(nameof(IsShowProcessing));
            }
        }

        /// <summary>
        /// Raises a change only for a different reference; setting null clears the preview.
        /// </summary>
        public BitmapSource Image
        {
            get { return _image; }
            set
            {
                if (_image == value) return;
                _image = value;
                RaisePropertyChanged(nameof(Image));
            }
        }

        #endregion

        #region Public members

        /// <summary>
        /// A cancelled dialog returns an empty string and leaves the model and the preview
        /// untouched.
        /// </summary>
        public void LoadTexture()
        {
            var path = GetTextureFilePath();
            if (path == string.Empty)
                return;

            Loading(path);
        }

        #endregion

        #region Service methods

        /// <summary>
        /// Resolves the collection from the container on every call rather than caching it.
        /// </summary>
        private BitmapSource LoadingPreview(string pathToTexture)
        {
            var textureCollection = IOContainer.Instance.Resolve<FiltersPreviewCollection>();
            return textureCollection.GetImageExpanded(pathToTexture);
        }

        /// <summary>
        /// A recreated value only clears the preview; nothing is reloaded from the new value.
        /// </summary>
        private void NotifyValueReset()
        {
            Image = null;
        }

        private void NotifyValueChanged()
        {
            Image = LoadingPreview(_model.Value);
        }

        private string GetTextureFilePath()
        {
            var dialog = FileDialogHelper.CreateOpenFileDialog(true);
            return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : string.Empty;
        }

        /// <summary>
        /// Runs off the calling thread, so the command returns before the model is updated.
        /// IsShowProcessing brackets the model update and preview load and is set from the
        /// thread-pool thread; a failure of either is logged and still ends IsShowProcessing.
        /// </summary>
        private void Loading(string imagePath)
        {
            Task.Run(() =>
            {
                IsShowProcessing = true;
                try
                {
                    _model.UpdateValue(imagePath, true);
                    Image = LoadingPreview(imagePath);
                }
                catch (Exception e)
                {
                    Log.Warning(e);
                }

                IsShowProcessing = false;
            });
        }

        private void LoadTextureCommandExecute()
        {
            LoadTexture();
        }
        #endregion
    }
}
