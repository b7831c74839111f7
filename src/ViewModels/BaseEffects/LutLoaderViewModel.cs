/*
 * Builds a LUT drop-down with these parts: actions to load a file from disk or open a download
 * page, an optional recent list read from settings, and every LUT from the resource provider
 * grouped by category. Hovering an entry only previews it through the model. Choosing an entry
 * commits it, records it as recent, updates the checkmarks and sets the button title to the LUT
 * name. Closing the drop-down previews the committed value again.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common.Core.DataModels;
using Common.Core.Storages.Files;
using Common.Files.Helpers;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Common.Extensions;
using Common.Infrastructure.Common.Helpers;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Logics;
using Common.Infrastructure.MenuItems;
using Common.Localizer.Helpers;
using Common.MVVM.DataModels;
using Common.Settings;
using Luminar.Filters.Models.Effects;
using Prism.Commands;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    public class LutLoaderViewModel : DropDownButtonViewModel
    {
        private readonly OptionalDataModel<string> _model;

        private readonly bool _isRecentLutsMenuItemVisible;
        private string _lutFile;
        private List<ICommonMenuItem> _allLutFiles;
        private List<ICommonMenuItem> _recentLutFiles;
        private readonly IResourcesProvider _resourceProvider;

        public override DelegateCommand DropDownCloseCommand => _returnLutPreviewCommand ?? (_returnLutPreviewCommand = new DelegateCommand(ReturnPreviewLutExecute));

        private DelegateCommand _returnLutPreviewCommand;

        public string LutFile
        {
            get => _lutFile;
            set
            {
                // Notifies and refreshes the title only when the path actually differs.
                if (_lutFile != value)
                {
                    _lutFile = value;
                    NotifyValueChanged();
                }
            }
        }

        public LutLoaderViewModel(OptionalDataModel<string> model, IPathsProvider pathsProvider, bool showRecentLuts = true)
        {
            // Order matters here. CreateAllLutsList fills _allLutFiles and then reads MenuItems,
            // which builds the cached menu from that list, so the resource provider must already
            // be set.
            _model = model.OrThrowIfNull(nameof(model));
            _isRecentLutsMenuItemVisible = showRecentLuts;
            _resourceProvider = new LutResourcesProvider(pathsProvider);
            LutFile = _model.Value;
            // Assigning LutFile refreshes the title only when the value differs from null, so the
            // title is also set here explicitly.
            UpdateButtonTitle();
            _model.ValueChanged += NotifyValueChanged;
            _model.ValueRecreated += NotifyValueReset;
            CreateAllLutsList();
        }

        public string GetButtonName()
        {
            // Uses the LUT name that LoadLut stores as optional data info, or the translated
            // fallback label.
            return _model.OptionalDataInfo.OrNullIfEmpty() ?? TranslatorExtension.Translate(@"Choose LUT");
        }

        public void Reset()
        {
            UpdateButtonTitle();
            foreach (var item in MenuItems)
            {
                item.IsChecked = false;
            }
        }

        #region MenuItems

        #region Meth

        private void LoadCustomLutFile(ICommonMenuItem item)
        {
            var dialog = FileDialogHelper.CreateLutFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                LoadLut(dialog.FileName);
            }
        }

        private void DownloadFiles(ICommonMenuItem item)
        {
            UrlManager.Instance.OpenUrl(UrlManager.Instance.GetUrlGetLutFiles());
        }

        private void LoadFile(ICommonMenuItem item)
        {
            var path = (string)item.ItemData;
            LoadLut(path);
        }

        private void PreviewLut(ICommonMenuItem item)
        {
            var lutPath = (string)item.ItemData;
            PreviewLut(lutPath);
        }

        #endregion

        private void ReturnPreviewLutExecute()
        {
            ReturnPreviewLut();
        }

        #endregion MenuItems

        private void UpdateButtonTitle()
        {
            Title = GetButtonName();
        }

        private void UpdateCheckedInRecentList(string selectedLutFile)
        {
            var actualList = MenuItems.OfType<MenuSelectableItem>().ToList();
            // A path present in both the recent list and the catalogue is checked only on its
            // catalogue entry. A path found only in recent files is checked on its recent entry.
            // With recent and catalogue both holding a.cube, the recent item gets !true || !true,
            // which is false, and the catalogue item gets true.
            var allLuts = _allLutFiles.Select(x => x.ItemData).OfType<string>().Distinct().ToHashSet();

            foreach (var item in actualList)
            {
                item.IsChecked = false;

                if (item.ItemData is string lut && lut == selectedLutFile)
                {
                    var isInRecentLuts = _recentLutFiles?.Contains(item) ?? false;
                    item.IsChecked = !isInRecentLuts || !allLuts.Contains(selectedLutFile);
                }
            }
        }

        private void SaveSettings(string selectedLutFile)
        {
            // Stores the path in the settings' recent list; the cached menu items themselves are
            // not rebuilt here.
            CommonSettings.Instance.AddRecentLutFiles(selectedLutFile);
            UpdateCheckedInRecentList(selectedLutFile);
        }

        private string GetLutName(string pathToLutFile)
        {
            return Path.GetFileNameWithoutExtension(pathToLutFile);
        }

        protected override ObservableCollection<ICommonMenuItem> GetMenuItems()
        {
            // Fixed actions come first, then the optional recent block, then the catalogue.
            var items = new ObservableCollection<ICommonMenuItem>
            {
                new MenuSelectableItem(TranslatorExtension.Translate("Load Custom LUT File..."), LoadCustomLutFile),
                MenuSeparator,
                new MenuSelectableItem(TranslatorExtension.Translate("Download New LUT Files..."), DownloadFiles),
                MenuSeparator
            };

            if (_isRecentLutsMenuItemVisible)
            {
                items.AddRange(GetRecentLutsMenuItem());
            }

            items.AddRange(_allLutFiles);
            return items;
        }

        protected override void OnUpdateItems()
        {
        }

        private IEnumerable<ICommonMenuItem> GetRecentLutsMenuItem()
        {
            var recentLuts = new List<ICommonMenuItem>();
            CreateRecentList();
            recentLuts.Add(new MenuNotSelectableItem(TranslatorExtension.Translate("RECENT LUTS")));
            recentLuts.AddRange(_recentLutFiles);

            // The RECENT LUTS header is always shown, and the trailing separator only when there
            // are recent entries.
            if (_recentLutFiles.Count > 0)
            {
                recentLuts.Add(MenuSeparator);
            }

            return recentLuts;
        }

        private void CreateRecentList()
        {
            _recentLutFiles = new List<ICommonMenuItem>();
            var list = CommonSettings.Instance.GetRecentLutFiles();

            foreach (var lut in list)
            {
                _recentLutFiles.Add(new MenuSelectableItem(lut, GetLutName(lut), LoadFile, PreviewLut));
            }
        }

        private void CreateAllLutsList()
        {
            _allLutFiles = new List<ICommonMenuItem>();

            // Categories with a non-empty key get a header. A separator goes between groups but
            // not after the last, so three groups get two.
            var groupedResources = _resourceProvider.GetResources().GroupBy(x => x.Category).ToList();
            var numberOfGroups = groupedResources.Count;

            for (var index = 0; index < numberOfGroups; index++)
            {
                var group = groupedResources.ElementAt(index);

                if (!string.IsNullOrEmpty(group.Key))
                {
                    _allLutFiles.Add(new MenuNotSelectableItem(TranslatorExtension.Translate(group.Key)));
                }

                foreach (var resourceInfo in group)
                {
                    var lutName = GetLutName(resourceInfo.FilePath);
                    _allLutFiles.Add(new MenuSelectableItem(resourceInfo.FilePath, lutName, LoadFile, PreviewLut));
                }

                if (index + 1 < numberOfGroups)
                {
                    _allLutFiles.Add(MenuSeparator);
                }
            }

            UpdateCheckedInRecentList(LutFile);
        }

        #region Notifications

        private void NotifyValueReset()
        {
            LutFile = null;
        }

        private void NotifyValueChanged()
        {
            // As the model's ValueChanged handler this does not copy the model value into LutFile.
            // It only re-notifies and refreshes the title from the optional data info.
            RaisePropertyChanged(nameof(LutFile));
            UpdateButtonTitle();
        }

        #endregion Notifications

        private void LoadLut(string lutPath)
        {
            if (string.IsNullOrEmpty(lutPath))
            {
                return;
            }

            // The name is stored before the commit so that UpdateButtonTitle below reads the new
            // LUT name. Null or empty paths never reach this point.
            _model.SetOptionalDataInfo(GetLutName(lutPath));
            _model.UpdateValue(lutPath, true);
            LutFile = lutPath;
            SaveSettings(lutPath);
            UpdateButtonTitle();
        }

        private void PreviewLut(string lutPath)
        {
            if (string.IsNullOrEmpty(lutPath))
            {
                return;
            }

            // Preview only: the model's value, the settings and the checkmarks stay unchanged.
            _model.PreviewUpdateValue(lutPath);
        }

        private void ReturnPreviewLut()
        {
            // Undoes a hover preview by previewing the model's current value again.
            _model.PreviewUpdateValue(_model.Value);
            _model.UpdateValue(null, false);
        }

        public override string GetName()
        {
            return _model.Name;
        }
    }
}
