/*
 * Stand-in for the host's storages and settings (Common.Core.Storages, Common.Core.Storages.Files,
 * Common.Core.Containers.Models, Common.Core.DataModels, Common.Settings, Common.Files.Helpers):
 * LUT files listed from the folder the paths provider names, camera profiles and recent lists kept
 * in memory, texture previews decoded from their files, the expanded data a filter DTO carries,
 * and the WinForms open-file dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using Common.Core.DataModels;
using Common.Core.Document;
using Common.Core.Interfaces;
using Common.Infrastructure.ApplicationEnvironment;
using Common.Infrastructure.Enums;

namespace Common.Core.DataModels
{
    public class ResourceInfo
    {
        public ResourceInfo(string filePath, string category)
        {
            FilePath = filePath;
            Category = category;
        }

        public string FilePath { get; }

        public string Category { get; }
    }

    public class ImageLoadState
    {
        public bool IsValidInitialState { get; set; }

        public ExifData ImageInfo { get; set; }
    }
}

namespace Common.Core.Storages.Files
{
    public interface IResourcesProvider
    {
        IEnumerable<ResourceInfo> GetResources();
    }

    /// <summary>Every .cube file under the LUT folder; a file in a sub-folder gets that folder's name as its category.</summary>
    public class LutResourcesProvider : IResourcesProvider
    {
        private readonly IPathsProvider _pathsProvider;

        public LutResourcesProvider(IPathsProvider pathsProvider)
        {
            _pathsProvider = pathsProvider;
        }

        public IEnumerable<ResourceInfo> GetResources()
        {
            var root = _pathsProvider?.LutsDirectory;
            if (string.IsNullOrEmpty(root) || !Directory.Exists(root))
            {
                return Enumerable.Empty<ResourceInfo>();
            }

            return Directory.EnumerateFiles(root, "*.cube", SearchOption.AllDirectories)
                .OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                .Select(f => new ResourceInfo(f, Path.GetDirectoryName(f) == root ? string.Empty : new DirectoryInfo(Path.GetDirectoryName(f)).Name))
                .ToList();
        }
    }
}

namespace Common.Core.Storages
{
    public static class FilterExpandedCollection
    {
        /// <summary>The expanded data (presets, lists) that the document's filter of this type on the layer carries under the key.</summary>
        public static object GetFilterExpandedData(IImageDocument document, uint layerID, FilterType filterType, string key)
        {
            var filter = (document as ImageDocument)?.FindLayer(layerID)?.Filters.Filters
                .OfType<FilterDTO>().FirstOrDefault(f => f.FilterType == filterType);
            return filter != null && filter.ExpandedData.TryGetValue(key, out var data) ? data : null;
        }
    }

    /// <summary>Camera profiles: the built-in default, profiles per camera, and the user's loaded ones.</summary>
    public static class DcpFilesCollection
    {
        private static readonly List<string> _userProfiles = new List<string>();
        private static readonly Dictionary<string, string> _defaults = new Dictionary<string, string>();

        public const string LuminarDefaultProfileName = "Default";

        public static string LuminarDefaultProfilePath => string.Empty;

        public static Dictionary<string, List<string>> StandardProfiles { get; } = new Dictionary<string, List<string>>();

        public static string GetProfileName(string path, string cameraName, string cameraModel)
        {
            return string.IsNullOrEmpty(path) ? LuminarDefaultProfileName : Path.GetFileNameWithoutExtension(path);
        }

        public static List<string> GetStandardProfiles(string cameraName, string cameraModel)
        {
            return StandardProfiles.TryGetValue($"{cameraName} {cameraModel}", out var list) ? list.ToList() : new List<string>();
        }

        public static List<string> GetRecentProfiles()
        {
            return _userProfiles.ToList();
        }

        public static string AddUserProfile(string file, bool isDng)
        {
            if (!File.Exists(file))
            {
                return null;
            }

            if (!_userProfiles.Contains(file, StringComparer.OrdinalIgnoreCase))
            {
                _userProfiles.Add(file);
            }

            return file;
        }

        public static bool RemoveUserProfile(string path)
        {
            return _userProfiles.RemoveAll(p => string.Equals(p, path, StringComparison.OrdinalIgnoreCase)) > 0;
        }

        public static void SetAsDefault(string profileName, string cameraName, string cameraModel)
        {
            _defaults[$"{cameraName} {cameraModel}"] = profileName;
        }
    }
}

namespace Common.Core.Containers.Models
{
    public class FiltersPreviewCollection
    {
        /// <summary>The texture decoded from its file, or null when there is no such file.</summary>
        public BitmapSource GetImageExpanded(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }

            var image = new BitmapImage(new Uri(path));
            image.Freeze();
            return image;
        }
    }
}

namespace Common.Settings
{
    public class CommonSettings
    {
        private const int MaxRecentLutFiles = 5;
        private readonly List<string> _recentLutFiles = new List<string>();

        public static CommonSettings Instance { get; } = new CommonSettings();

        /// <summary>Most recent first; a path already there moves to the front.</summary>
        public void AddRecentLutFiles(string path)
        {
            _recentLutFiles.Remove(path);
            _recentLutFiles.Insert(0, path);
            if (_recentLutFiles.Count > MaxRecentLutFiles)
            {
                _recentLutFiles.RemoveAt(MaxRecentLutFiles);
            }
        }

        public List<string> GetRecentLutFiles()
        {
            return _recentLutFiles.ToList();
        }
    }
}

namespace Common.Files.Helpers
{
    public static class FileDialogHelper
    {
        public static OpenFileDialog CreateLutFileDialog()
        {
            return new OpenFileDialog { Filter = "LUT files (*.cube)|*.cube" };
        }

        public static OpenFileDialog CreateOpenFileDialog(bool isImage)
        {
            return new OpenFileDialog { Filter = isImage ? "Images (*.png;*.jpg;*.jpeg;*.tif)|*.png;*.jpg;*.jpeg;*.tif" : "All files (*.*)|*.*" };
        }

        /// <summary>A dialog for files of the extension, such as ".dcp".</summary>
        public static OpenFileDialog CreateOpenFileDialog(string extension)
        {
            return new OpenFileDialog { Filter = $"*{extension}|*{extension}" };
        }
    }
}
