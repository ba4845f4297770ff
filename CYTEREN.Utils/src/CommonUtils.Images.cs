#if WINDOWS
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace CYTEREN.Utils;

public static partial class CommonUtils
{
    /// <summary>
    /// Writes the image as a PNG file; false when the file could not be written.
    /// </summary>
    public static bool TryCreateFileFromImage(string filePath, BitmapSource image)
    {
        try
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(image));

            using var fileStream = new FileStream(filePath, FileMode.Create);
            encoder.Save(fileStream);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
#endif
