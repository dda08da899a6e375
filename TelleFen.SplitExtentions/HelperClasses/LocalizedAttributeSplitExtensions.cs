/*
 * Builds a description attribute whose text is looked up on each read: the key stored in the base
 * class is passed with a default value to Localization.GetString, and the result is wrapped in a
 * prefix and postfix.
 */
using Ac.Mui;
using System.ComponentModel;

namespace TelleFen.SplitExtentions.HelperClasses
{
    public class LocalizedAttributeSplitExtensions: DescriptionAttribute
    {
        private string _defaultValue;
        private string _postfix;
        private string _prefix;

        public LocalizedAttributeSplitExtensions(string displayNameKey, string defaultValue, string prefix, string postfix)
            : base(displayNameKey)
        {
            _defaultValue = defaultValue;
            _prefix = prefix;
            _postfix = postfix;
        }

        /// <summary>
        /// Empty prefix and postfix leave the looked-up text unchanged.
        /// </summary>
        public LocalizedAttributeSplitExtensions(string displayNameKey, string defaultValue)
            : this(displayNameKey, defaultValue, "", "")
        { }

        public override string Description
        {
            get
            {
                return _prefix + Localization.GetString(DescriptionValue, _defaultValue) + _postfix;
            }
        }
    }
}
