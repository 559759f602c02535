/*
 * Attributes that treat their constructor string as a key into the plugin's resource table, so
 * property categories, display names and descriptions come from localized resources.
 */
using System.ComponentModel;
using SleepCommand.Properties;

namespace SleepCommand
{
    public class ResourceCategoryAttribute : CategoryAttribute
    {
        /// <summary>
        /// The category key is looked up once, when the attribute is built.
        /// </summary>
        public ResourceCategoryAttribute(string category) : base(Resource.ResourceManager.GetString(category))
        {
        }
    }

    public class ResourcesDisplayNameAttribute : DisplayNameAttribute
    {
        public ResourcesDisplayNameAttribute(string displayName) : base(displayName)
        {
        }

        /// <summary>
        /// base.DisplayName holds the key given to the constructor, and each read returns the
        /// resource text for it.
        /// </summary>
        public override string DisplayName => Resource.ResourceManager.GetString(base.DisplayName);
    }

    public class ResourcesDescriptionAttribute : DescriptionAttribute
    {
        public ResourcesDescriptionAttribute(string description) : base(description)
        {
        }

        public override string Description => Resource.ResourceManager.GetString(base.Description);
    }
}
