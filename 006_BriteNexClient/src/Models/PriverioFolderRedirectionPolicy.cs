using System.CodeDom.Compiler;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// Folder redirection policy data.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioFolderRedirectionPolicy : PriverioDynamicPolicyData, IContract
    {
        private string _baseFolder;
        private Folder _documents = new Folder();
        private Folder _desktop = new Folder();
        private Folder _pictures = new Folder();
        private Folder _videos = new Folder();
        private Folder _music = new Folder();
        private Folder _downloads = new Folder();

        /// <summary>
        /// Gets or sets the base folder.
        /// </summary>
        [Nullable]
        public string BaseFolder
        {
            get => _baseFolder;

            set
            {
                _baseFolder = value;
                ChangedProperties.Add("BaseFolder");
            }
        }

        /// <summary>
        /// Gets or sets the documents folder.
        /// </summary>
        public Folder Documents
        {
            get => _documents;

            set
            {
                _documents = value;
                ChangedProperties.Add("Documents");
            }
        }

        /// <summary>
        /// Gets or sets the desktop folder.
        /// </summary>
        public Folder Desktop
        {
            get => _desktop;

            set
            {
                _desktop = value;
                ChangedProperties.Add("Desktop");
            }
        }

        /// <summary>
        /// Gets or sets the pictures folder.
        /// </summary>
        public Folder Pictures
        {
            get => _pictures;

            set
            {
                _pictures = value;
                ChangedProperties.Add("Pictures");
            }
        }

        /// <summary>
        /// Gets or sets the videos folder.
        /// </summary>
        public Folder Videos
        {
            get => _videos;

            set
            {
                _videos = value;
                ChangedProperties.Add("Videos");
            }
        }

        /// <summary>
        /// Gets or sets the music folder.
        /// </summary>
        public Folder Music
        {
            get => _music;

            set
            {
                _music = value;
                ChangedProperties.Add("Music");
            }
        }

        /// <summary>
        /// Gets or sets the downloads folder.
        /// </summary>
        public Folder Downloads
        {
            get => _downloads;

            set
            {
                _downloads = value;
                ChangedProperties.Add("Downloads");
            }
        }

        public PriverioFolderRedirectionPolicy()
        {
        }
    }
}
