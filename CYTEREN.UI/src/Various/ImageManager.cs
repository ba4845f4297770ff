/*
 * Resolves themed image resources to URIs and turns SVG files into frozen WPF ImageSources,
 * caching both. GetImageUri checks a URI cache and, on a miss, calls SearchImage. SearchImage
 * tries the current theme folder and then the default folder, and FileExists tests each candidate
 * either on disk or as an application content resource. The image-source methods sit on top of
 * this: they check a separate image cache, get the URI through GetImageUri, render the SVG stream
 * with SVGRender, and fall back to an empty image on any exception. Each cache has its own lock
 * object, held only around dictionary reads and writes, never during a search or a render.
 */
namespace CYTEREN.UI.Various
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;
    using CYTEREN.Utils;
    using Models;
    using NLog;
    using SVGImage.SVG;
    using SolvaRia.Utils.Utils;

    public static class ImageManager
    {
        private const string DefaultImageTheme = "default";
        private static readonly Logger Logger;
        
        /// <summary>
        /// Maps the hash code of a (category, lowercased theme, image name) tuple to the URI found
        /// for it. A search that finds nothing adds no entry, so the same lookup searches again
        /// next time.
        /// </summary>
        private static readonly Dictionary<int, Uri> CachedImageUris;
        /// <summary>
        /// Shared by GetIconImageSource and GetImageSource, whose keys are hashes of differently
        /// shaped tuples that include the theme object. A theme switch therefore adds new entries
        /// rather than replacing the old ones.
        /// </summary>
        private static readonly Dictionary<int, ImageSource> CachedImages;
        private static readonly object LockUriImageCache;
        private static readonly object LockImageCache;

        static ImageManager()
        {
            Logger = NLogConfigurator.GetLogger4CurrentClass();

            CachedImageUris = new Dictionary<int, Uri>();
            CachedImages = new Dictionary<int, ImageSource>();

            LockUriImageCache = new object();
            LockImageCache = new object();

            // Starts at the default theme, and SearchImage overwrites it whenever a match is found
            // in a theme folder.
            _currentImageTheme = DefaultImageTheme;
        }

        public static Uri GetImageUri(string categoryName, string imageName, bool expectAbsolute = false)
        {
            Logger.Trace($"Get image from category {categoryName}, image {imageName} and absolute path {expectAbsolute}");

            // The key uses the current theme, so after a theme switch a new
            // lookup fills the cache under a new key.
            var imageHash = (categoryName, ThemeManager.CurrentTheme?.ToString().ToLower() ?? DefaultImageTheme, imageName).GetHashCode();

            // The lock covers only the lookup and the search below runs unlocked. Two threads
            // missing the same key may therefore both search, and TryAdd keeps whichever result is
            // stored first.
            lock (LockUriImageCache)
            {
                if (CachedImageUris.TryGetValue(imageHash, out var imageUri))
                {
                    Logger.Trace($"Found cached image uri {imageUri}");
                    return imageUri;
                }
            }

            // Null when neither the theme folder nor the default folder holds the file; that null
            // goes back to the caller and is never cached.
            var createdImageUri = SearchImage(categoryName, imageName, expectAbsolute);

            if (createdImageUri != null)
            {
                Logger.Trace($"Add image uri {createdImageUri} to cache");

                lock (LockUriImageCache)
                {
                    // It does not matter, when this fails. In this case the image was created by another request in the meantime.
                    CachedImageUris.TryAdd(imageHash, createdImageUri);
                }
            }

            return createdImageUri;
        }

        public static Uri GetIconUri(string imageName, bool expectAbsolute = false)
        {
            // Icons live in the "icons" category under each theme folder.
            return GetImageUri("icons", imageName, expectAbsolute);
        }

        public static ImageSource GetIconImageSource(string imageName, ResourceKey overrideColorKey = null)
        {
            // The theme is part of this key, so after a theme switch the icon is loaded again.
            var imageHash = (imageName, overrideColorKey, ThemeManager.CurrentTheme).GetHashCode();

            lock (LockImageCache)
            {
                if (CachedImages.TryGetValue(imageHash, out var image))
                {
                    Logger.Trace($"Found cached image {imageName}");
                    return image;
                }
            }

            try
            {
                SVGRender render;

                // The override colour applies only when the resource key resolves to a Color; a
                // missing resource, or one of another type, falls back to a plain renderer.
                if (overrideColorKey != null)
                {
                    var color = Application.Current.TryFindResource(overrideColorKey);

                    if (color is Color ovrColor)
                    {
                        render = new SVGRender {OverrideColor = ovrColor};
                    }
                    else
                    {
                        render = new SVGRender();
                    }
                }
                else
                {
                    render = new SVGRender();
                }

                // This lookup is always relative (expectAbsolute false), so the URI is opened
                // below as an application content resource.
                var imageUri = GetImageUri("icons", imageName);

                // ReSharper disable once AssignNullToNotNullAttribute
                using var str = Application.GetContentStream(imageUri)?.Stream;

                var drawingImage = new DrawingImage(render.LoadDrawing(str));
                // Freezing makes the drawing read-only, which lets WPF share it across threads and
                // hand it out repeatedly from the cache.
                drawingImage.Freeze();

                lock (LockImageCache)
                {
                    Logger.Trace($"Add image {imageUri} to cache");

                    // It does not matter, when this fails. In this case the image was created by another request in the meantime.
                    CachedImages.TryAdd(imageHash, drawingImage);
                }

                return drawingImage;
            }
            catch (Exception ex)
            {
                // Failures are logged but not cached, so the next call with the same key tries to
                // load again.
                Logger.Error(ex);
            }
            return GetEmptyImageSource();
        }

        public static ImageSource GetImageSource(string categoryName, string imageName)
        {
            // Keyed by category, theme and name, as the uri cache is.
            var imageHash = (categoryName, ThemeManager.CurrentTheme, imageName).GetHashCode();

            lock (LockImageCache)
            {
                if (CachedImages.TryGetValue(imageHash, out var image))
                {
                    Logger.Trace($"Found cached image {imageName}");
                    return image;
                }
            }

            try
            {
                var render = new SVGRender();
                var imageUri = GetImageUri(categoryName, imageName);

                // ReSharper disable once AssignNullToNotNullAttribute
                using var str = Application.GetContentStream(imageUri)?.Stream;

                var drawingImage = new DrawingImage(render.LoadDrawing(str));
                drawingImage.Freeze();

                lock (LockImageCache)
                {
                    Logger.Trace($"Add image {imageUri} to cache");

                    // It does not matter, when this fails. In this case the image was created by another request in the meantime.
                    CachedImages.TryAdd(imageHash, drawingImage);
                }

                return drawingImage;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            return GetEmptyImageSource();
        }

        /// <summary>
        /// Gets an image source for an avatar image.
        /// </summary>
        public static ImageSource GetAvatarImageSource(bool isLight = false)
        {
            // The light variant comes from the "calls" category and the default one from "common";
            // both resolve "avatar.svg" through the theme search.
            return GetImageSource(isLight ? "calls" : "common", "avatar.svg");
        }

        public static ImageSource GetEmptyImageSource()
        {
            // A new frozen, empty drawing is made on every call and is never cached.
            var drawingImage = new DrawingImage();
            drawingImage.Freeze();
            return drawingImage;
        }

        /// <summary>
        /// Search image in specific paths. First uses theme path, then common theme path.
        /// When no image could be found, null is returned.
        /// </summary>
        private static Uri SearchImage(string categoryName, string imageName, bool expectAbsolute)
        {
            Logger.Trace("");

            const string imagePath = @"Resources\Images";

            // Example: a theme whose ToString() is "Dark" gives "dark", so category "icons" and
            // name "mute.svg" produce Resources\Images\dark\icons\mute.svg, with
            // Resources\Images\default\icons\mute.svg as the fallback. With no theme, both paths
            // point at the default folder.
            var theme = ThemeManager.CurrentTheme?.ToString().ToLower() ?? DefaultImageTheme;

            var themeImagePath = $@"{imagePath}\{theme}\{categoryName}\{imageName}";
            var commonImagePath = $@"{imagePath}\{DefaultImageTheme}\{categoryName}\{imageName}";

            Logger.Trace($"Relative paths {themeImagePath}, {commonImagePath}");

            // Only with expectAbsolute are both paths passed through
            // CommonUtils.GetBaseDirectoryWithArgument; otherwise they stay relative and
            // FileExists checks them as content resources.
            if (expectAbsolute)
            {
                themeImagePath = CommonUtils.GetBaseDirectoryWithArgument(themeImagePath);
                commonImagePath = CommonUtils.GetBaseDirectoryWithArgument(commonImagePath);

                Logger.Trace($"Absolute paths {themeImagePath}, {commonImagePath}");
            }

            Logger.Trace($"Try create uri from path");

            // RelativeOrAbsolute accepts either form, and FileExists then picks its check by
            // IsAbsoluteUri.
            if (Uri.TryCreate(themeImagePath, UriKind.RelativeOrAbsolute, out var imageUri) && FileExists(imageUri))
            {
                Logger.Trace($"Created uri from theme path {imageUri}");
                _currentImageTheme = theme;
                return imageUri;
            }

            if (Uri.TryCreate(commonImagePath, UriKind.RelativeOrAbsolute, out imageUri) && FileExists(imageUri))
            {
                return imageUri;
            }

            return null;
        }

        private static bool FileExists(Uri contentUri)
        {
            Logger.Trace($"Look for existing file with uri {contentUri}");

            bool fileExists;
            // Absolute URIs are checked on the file system via LocalPath. Relative ones are probed
            // by opening them as application content and disposing the stream at once, since only
            // presence matters.
            if (contentUri.IsAbsoluteUri)
            {
                Logger.Trace("Uri is absoulte");
                fileExists = System.IO.File.Exists(contentUri.LocalPath);
            }
            else
            {
                Logger.Trace("Uri is relative");
                // Try if local file exists -> there is no .IsFile in App.GetContentStream
                var resourceInfo = Application.GetContentStream(contentUri);
                fileExists = resourceInfo != null;
                resourceInfo?.Stream?.Dispose();
            }

            Logger.Trace($"File exists {fileExists}");
            return fileExists;
        }

        private static string _currentImageTheme;
    }
}
