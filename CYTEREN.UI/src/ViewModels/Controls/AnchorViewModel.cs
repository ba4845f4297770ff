using System;

namespace CYTEREN.UI.ViewModels.Controls
{
    /// <summary>
    ///     Represents an anchor with an image and a title.
    /// </summary>
    public class AnchorViewModel
    {
        /// <summary>
        /// Both values are stored as given, and null is not rejected.
        /// </summary>
        public AnchorViewModel(string title, Uri imageUri)
        {
            Title = title;

            ImageUri = imageUri;
        }

        #region Eigenschaften

        public string Title { get; }

        public Uri ImageUri { get; }

        #endregion
    }
}
