/*
 * Builds the camera-profile menu for one effect and applies the chosen profile to an optional-data
 * model. The model's Value holds the profile file path and its OptionalDataInfo holds that file's
 * name without extension. Menu items live in five separate lists (default, camera standard
 * profiles, load actions, recent profiles, set-default action), and InitMenu joins them into a
 * fresh ProfileMenuItems collection whenever one changes. Every command ends in LoadProfile or a
 * list rebuild, and both paths finish in UpdateCurrentProfile, which re-raises ProfileName and
 * recomputes which item is checked. Camera name and model are set at construction or Reinit and
 * replaced when an image finishes loading, after which the camera-dependent lists are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Common.Core;
using Common.Core.DataModels;
using Common.Core.Events.DocumentEvents;
using Common.Core.Storages;
using Common.Infrastructure.Logics;
using Common.Infrastructure.MenuItems;
using Common.Files.Helpers;
using Common.MVVM;
using Common.MVVM.DataModels;
using Luminar.Filters.Interfaces;
using Luminar.Filters.Models.Effects;
using Prism.Commands;
using Prism.Events;
using System.Windows.Forms;
using Common.Localizer.Helpers;

namespace Luminar.Filters.ViewModels.BaseEffects
{
    public class ProfileLoaderViewModel : ObservableItem, IFilterItem
    {
        #region ProfileMenuItems Generation

        /// <summary>
        /// Shared with the effect; Value is the full profile path and OptionalDataInfo the bare
        /// profile name that check-marking compares against.
        /// </summary>
        private OptionalDataModel<string> _model;
        private readonly IEventAggregator _eventAggregator;
        private string _cameraName;
        private string _cameraModel;
        private ICommonMenuItem _lumDefaultProfileItem;
        /// <summary>
        /// Each segment list is replaced rather than edited when rebuilt, and InitMenu must run
        /// afterwards for the change to reach ProfileMenuItems.
        /// </summary>
        private List<ICommonMenuItem> _standardProfilesItems = new List<ICommonMenuItem>();
        private List<ICommonMenuItem> _loadProfilesItems = new List<ICommonMenuItem>();
        private List<ICommonMenuItem> _recentProfilesItems = new List<ICommonMenuItem>();
        private List<ICommonMenuItem> _setDefaultProfileItems = new List<ICommonMenuItem>();

        /// <summary>
        /// Serves as the file-dialog filter type and as ItemData of the load items, which is how
        /// LoadExternalProfileCommandExecute tells DCP from DNG.
        /// </summary>
        private string _dcpExtension => ".dcp";
        private string _dngExtension => ".dng";

        private ObservableCollection<ICommonMenuItem> _profileMenuItems;

        private DelegateCommand<ICommonMenuItem> _loadExternalProfileCommand;
        public DelegateCommand<ICommonMenuItem> LoadExternalProfileCommand =>
            _loadExternalProfileCommand ?? (_loadExternalProfileCommand = new DelegateCommand<ICommonMenuItem>(LoadExternalProfileCommandExecute));

        private DelegateCommand<ICommonMenuItem> _deleteProfileCommand;
        public DelegateCommand<ICommonMenuItem> DeleteProfileCommand =>
            _deleteProfileCommand ?? (_deleteProfileCommand = new DelegateCommand<ICommonMenuItem>(DeleteProfileCommandExecute));

        private DelegateCommand<ICommonMenuItem> _useProfileCommand;
        public DelegateCommand<ICommonMenuItem> UseProfileCommand =>
            _useProfileCommand ?? (_useProfileCommand = new DelegateCommand<ICommonMenuItem>(UseProfileCommandExecute));

        private DelegateCommand<ICommonMenuItem> _setDefaultCommand;
        public DelegateCommand<ICommonMenuItem> SetDefaultCommand =>
            _setDefaultCommand ?? (_setDefaultCommand = new DelegateCommand<ICommonMenuItem>(SetDefaultCommandExecute));



        /// <summary>
        /// Computed on every read with no backing field, so bindings refresh only when
        /// UpdateCurrentProfile raises PropertyChanged for it.
        /// </summary>
        public string ProfileName
        {
            get { return DcpFilesCollection.GetProfileName(_model?.OptionalDataInfo, _cameraName, _cameraModel); }
        }

        /// <summary>
        /// InitMenu always replaces the whole collection rather than modifying it, and the
        /// reference check keeps an unchanged assignment from raising a notification.
        /// </summary>
        public ObservableCollection<ICommonMenuItem> ProfileMenuItems
        {
            get { return _profileMenuItems; }
            set
            {
                if (_profileMenuItems != value)
                {
                    _profileMenuItems = value;
                    RaisePropertyChanged(nameof(ProfileMenuItems));
                }
            }
        }
        /// <summary>
        /// Reinit builds the menu before the image-load subscription exists, so image events can
        /// only refine it later. The handler runs on the UI thread, and passing false makes Prism
        /// hold only a weak reference to this view model.
        /// </summary>
        public ProfileLoaderViewModel(OptionalDataModel<string> model, string cameraName, string cameraModel)
        {
            _model = model;
            _model.ValueChanged += NotifyValueChanged;
            _model.ValueRecreated += NotifyValueReset;

            Reinit(cameraName, cameraModel);
            _eventAggregator = EventContainer.EventInstance.EventAggregator;
            _eventAggregator.GetEvent<ImageLoadStateChanged>()
                .Subscribe(OnImageLoadStateChanged, ThreadOption.UIThread, false);
        }

        /// <summary>
        /// Rebuilds every segment for the given camera. Standard items are rebuilt only when
        /// cameraName is non-empty, so an empty name keeps whatever standard items were built
        /// before.
        /// </summary>
        public void Reinit(string cameraName, string cameraModel)
        {
            _cameraName = cameraName;
            _cameraModel = cameraModel;

            InitMenuItems();
            InitMenu();
        }

        /// <summary>
        /// Ignores states that are not a valid initial load or that lack image info. Only the
        /// camera-dependent standard and recent lists are rebuilt; the load and set-default items
        /// are reused.
        /// </summary>
        private void OnImageLoadStateChanged(ImageLoadState loadState)
        {
            if (!loadState.IsValidInitialState || loadState.ImageInfo == null)
                return;

            _cameraName = loadState.ImageInfo?.CameraName;
            _cameraModel = loadState.ImageInfo?.CameraModel;
            InitCameraRelatedMenuItems();
            InitMenu();
        }

        /// <summary>
        /// ItemData is the extension string the item was created with, so one handler serves both
        /// load items. A cancelled dialog, or a null or empty path from AddUserProfile, ends the
        /// command without touching the model.
        /// </summary>
        private void LoadExternalProfileCommandExecute(ICommonMenuItem item)
        {
            var type = (string)item.ItemData;
            using var dialog = FileDialogHelper.CreateOpenFileDialog(type);
            if (dialog.ShowDialog() !=DialogResult.OK)
                return;

            var file = dialog.FileName;
            var isDng = type == _dngExtension;
            var path = DcpFilesCollection.AddUserProfile(file, isDng);
            if (string.IsNullOrEmpty(path))
                return;

            // The recent list is refreshed before loading so the new entry already exists when
            // LoadProfile sets the check marks.
            AddRecentProfileItem(path);
            LoadProfile(path);
        }

        /// <summary>
        /// Skips the rebuild when the path already appears in the menu, compared
        /// case-insensitively: loading c:\p\A.dcp while C:\P\a.dcp is listed changes nothing.
        /// Otherwise the recent list is reread from DcpFilesCollection rather than having the path
        /// appended.
        /// </summary>
        private void AddRecentProfileItem(string path)
        {   
            if (ProfileMenuItems.Count <= 1) return;
            if (ProfileMenuItems.Any(p => String.Equals((string)p.ItemData, path, StringComparison.CurrentCultureIgnoreCase)))
                return;
            
            InitRecentItems();
            InitMenu();
        }

        /// <summary>
        /// Nothing changes if removal reports failure. If the model's current path is non-empty and
        /// no longer exists on disk, the default profile is loaded so the effect stops pointing at
        /// a deleted file.
        /// </summary>
        private void DeleteProfileCommandExecute(ICommonMenuItem item)
        {
            if (!DcpFilesCollection.RemoveUserProfile((string) item.ItemData))
                return;

            var path = _model.Value;
            if (!string.IsNullOrEmpty(path) && !File.Exists(path))
            {
                LoadProfile(DcpFilesCollection.LuminarDefaultProfilePath);
            }
            DeleteRecentProfileItem(item);
        }

        /// <summary>
        /// The local Remove is followed by a full reread of recent profiles, so the shown list
        /// follows DcpFilesCollection. A checked item means the deleted profile was the active one,
        /// so the default profile is loaded.
        /// </summary>
        private void DeleteRecentProfileItem(ICommonMenuItem item)
        {
            if (_recentProfilesItems.Contains(item))
            {
                _recentProfilesItems.Remove(item);
            }
            InitRecentItems();
            InitMenu();

            if (item.IsChecked)
            {
                LoadProfile(DcpFilesCollection.LuminarDefaultProfilePath);
            }
        }

        private void UseProfileCommandExecute(ICommonMenuItem item)
        {
            var path = (string)item.ItemData;
            LoadProfile(path);
        }

        /// <summary>
        /// The clicked item is ignored: the default is recorded from the model's current profile
        /// name for the current camera name and model.
        /// </summary>
        private void SetDefaultCommandExecute(ICommonMenuItem item)
        {
            DcpFilesCollection.SetAsDefault(_model.OptionalDataInfo, _cameraName, _cameraModel);
        }

        /// <summary>
        /// An item is checked if it is the default entry while the default profile is active, or if
        /// its ItemData file name equals OptionalDataInfo. Matching uses only the name without
        /// folder or extension: C:\x\Vivid.dcp matches once LoadProfile has set the info to Vivid.
        /// Load items carry only an extension, whose name part is empty, so the second test never
        /// checks them.
        /// </summary>
        private void UpdateCheckedItem()
        {
            foreach (var item in ProfileMenuItems)
            {
                var name = Path.GetFileNameWithoutExtension(item.ItemData as string);
                item.IsChecked =
                    (ProfileName == DcpFilesCollection.LuminarDefaultProfileName && item.Name == ProfileName)||
                    (!string.IsNullOrEmpty(name) && name == _model.OptionalDataInfo);
            }
        }

        /// <summary>
        /// The default item's data is the default profile path, and it goes through
        /// UseProfileCommand like any other profile. Recent items are read here only while that
        /// list is empty; later refreshes call InitRecentItems directly.
        /// </summary>
        private void InitMenuItems()
        {
            _lumDefaultProfileItem = new MenuSelectableItem(DcpFilesCollection.LuminarDefaultProfilePath, DcpFilesCollection.LuminarDefaultProfileName, UseProfileCommand);

            if (!string.IsNullOrEmpty(_cameraName))
            {
                InitCameraRelatedMenuItems();
            }

            if (!_recentProfilesItems.Any())
                InitRecentItems();

            InitLoadItems();
            InitSetDefaultItems();
        }

        private void InitCameraRelatedMenuItems()
        {
            InitStandardItems();
            InitRecentItems();
        }

        /// <summary>
        /// Fixed order: default, camera profiles, load actions, recent profiles, set-default
        /// action. A new collection is assigned each time, and check marks are then recomputed on
        /// the new items.
        /// </summary>
        private void InitMenu()
        {
            var collection = new List<ICommonMenuItem>
            {
                _lumDefaultProfileItem
            };
            collection.AddRange(_standardProfilesItems);
            collection.AddRange(_loadProfilesItems);
            collection.AddRange(_recentProfilesItems);
            collection.AddRange(_setDefaultProfileItems);

            ProfileMenuItems = new ObservableCollection<ICommonMenuItem>(collection);

            UpdateCurrentProfile();
        }

        /// <summary>
        /// ItemData is the profile path, and the display name comes from DcpFilesCollection for the
        /// current camera. Only items built with canDelete get the delete command.
        /// </summary>
        private ICommonMenuItem GetMenuItem(string file, bool canDelete = false)
        {
            return new MenuSelectableItem(file, DcpFilesCollection.GetProfileName(file, _cameraName, _cameraModel), UseProfileCommand)
            {
                CanDelete = canDelete,
                DeleteCommand = canDelete ? DeleteProfileCommand : null
            };
        }

        /// <summary>
        /// With no standard profiles for the camera the list stays empty, so neither the separator
        /// nor the heading is shown.
        /// </summary>
        private void InitStandardItems()
        {
            _standardProfilesItems = new List<ICommonMenuItem>();
            var profiles = DcpFilesCollection.GetStandardProfiles(_cameraName, _cameraModel);
            if (profiles.Count == 0)
                return;

            _standardProfilesItems.Add(new MenuSeparator());
            _standardProfilesItems.Add( new MenuNotSelectableItem(TranslatorExtension.Translate("EXTERNAL PROFILES")));
            foreach (var profile in profiles)
            {
                _standardProfilesItems.Add(GetMenuItem(profile));
            }
        }

        private void InitLoadItems()
        {
            _loadProfilesItems = new List<ICommonMenuItem>();
            _loadProfilesItems.Add(new MenuSeparator());
            _loadProfilesItems.Add(new MenuSelectableItem(_dcpExtension, TranslatorExtension.Translate("Load Custom DCP Profile…"), LoadExternalProfileCommand));
            _loadProfilesItems.Add(new MenuSelectableItem(_dngExtension, TranslatorExtension.Translate("Load DCP Profile From DNG…"), LoadExternalProfileCommand));
        }

        /// <summary>
        /// Same empty-list rule as the standard items, but every recent entry is built as
        /// deletable.
        /// </summary>
        private void InitRecentItems()
        {
            _recentProfilesItems = new List<ICommonMenuItem>();
            var profiles = DcpFilesCollection.GetRecentProfiles();
            if (profiles.Count == 0)
                return;

            _recentProfilesItems.Add(new MenuSeparator());
            _recentProfilesItems.Add(new MenuNotSelectableItem(TranslatorExtension.Translate("RECENT PROFILES")));
            foreach (var profile in profiles)
            {
                _recentProfilesItems.Add(GetMenuItem(profile, true));
            }
        }

        private void InitSetDefaultItems()
        {
            _setDefaultProfileItems = new List<ICommonMenuItem>();
            _setDefaultProfileItems.Add(new MenuSeparator());
            _setDefaultProfileItems.Add(new MenuSelectableItem("notnullorempty", TranslatorExtension.Translate("Set as Default for This Camera"), SetDefaultCommand));
        }

        #endregion

        #region Common logic

        private void NotifyValueReset()
        {
            UpdateCurrentProfile();
        }

        private void NotifyValueChanged()
        {
            UpdateCurrentProfile();
        }

        private void UpdateCurrentProfile()
        {
            RaisePropertyChanged(nameof(ProfileName));
            UpdateCheckedItem();
        }

        /// <summary>
        /// The name is set before the value so that anything reacting to the value update already
        /// sees the matching OptionalDataInfo. For example, C:\Profiles\Vivid.dcp stores Vivid as
        /// info and the full path as value. Check marks and ProfileName are then refreshed
        /// explicitly.
        /// </summary>
        private void LoadProfile(string profilePath)
        {
            _model.SetOptionalDataInfo(Path.GetFileNameWithoutExtension(profilePath));
            _model.UpdateValue(profilePath, true);
            UpdateCurrentProfile();
        }

        #endregion
    }
}
