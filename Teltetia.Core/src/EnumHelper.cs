namespace Teltetia.Core
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Resources;
    using Teltetia.Resource;

    /// <summary>
    /// Defines a static class for helping with Enums
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Gets the text from the enumeration item using the resource key of "Id" + enumvalue. 
        /// </summary>
        /// <param name="value">
        /// The value to get the text from.
        /// </param>
        /// <returns>
        /// The text from the resources or the string value of the Enum.
        /// </returns>
        public static string GetText(Enum value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            string key = "Id" + value.ToString();
            return Resources.ResourceManager.GetString(key, Resources.Culture);
        }

        /// <summary>
        /// Gets the description from a descriptive attribute. This attribute can also refer to a resource id. In that case we return the localized string.
        /// </summary>
        /// <param name="value">
        /// The enum value to retrieve the value from.
        /// </param>
        /// <returns>
        /// A user-friendly description.
        /// </returns>
        public static string GetDescription(this Enum value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            string text = value.ToString();

            System.ComponentModel.DescriptionAttribute[] attributes =
                (System.ComponentModel.DescriptionAttribute[])value.GetType().GetField(text).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

            if (attributes != null && attributes.Length != 0)
            {
                text = attributes[0].Description;

                if (text.StartsWith("Id", StringComparison.OrdinalIgnoreCase))
                {
                    text = Resources.ResourceManager.GetString(text, Resources.Culture);
                }
            }

            return text;
        }

        /// <summary>
        /// Convert a Enum array to a list of KeyValuePair.
        /// </summary>
        /// <param name="enumItems">
        /// The enum values to convert.
        /// </param>
        /// <returns>
        /// A list of KeyValuePair.
        /// </returns>
        public static IList ToList(Enum[] enumItems)
        {
            ArrayList list = new ArrayList();
            foreach (Enum e in enumItems)
            {
                list.Add(new KeyValuePair<Enum, string>(e, GetDescription(e)));
            }

            return list;
        }

        /// <summary>
        /// Convert an enum type to a list of KeyValuePair.
        /// </summary>
        /// <param name="enumType">
        /// The type of the enum.
        /// </param>
        /// <returns>
        /// A list of KeyValuePair.
        /// </returns>
        public static IList ToList(Type enumType)
        {
            if (enumType == null)
            {
                throw new ArgumentNullException("enumType");
            }

            ArrayList list = new ArrayList();
            foreach (Enum e in Enum.GetValues(enumType))
            {
                list.Add(new KeyValuePair<Enum, string>(e, GetDescription(e)));
            }

            return list;
        }

        /// <summary>
        /// Convert an enum type to a dictionary.
        /// </summary>
        /// <param name="enumType">
        /// The type of the enum.
        /// </param>
        /// <returns>
        /// A dictionary may be assigned to a combo box.
        /// </returns>
        public static Dictionary<Enum, string> ToDictionary(Type enumType)
        {
            if (enumType == null)
            {
                throw new ArgumentNullException("enumType");
            }

            Dictionary<Enum, string> dictionary = new Dictionary<Enum, string>();
            foreach (Enum e in Enum.GetValues(enumType))
            {
                dictionary.Add(e, GetText(e));
            }

            return dictionary;
        }

        /// <summary>
        /// Find the index of a valueToFind item.
        /// </summary>
        /// <param name="sourceList">
        /// The source list.
        /// </param>
        /// <param name="valueToFind">
        /// The value to find.
        /// </param>
        /// <returns>
        /// The index of the valueToFind item.
        /// </returns>
        public static int Find(IList sourceList, Enum valueToFind)
        {
            int index = -1;
            for (int i = 0; i < sourceList.Count; i++)
            {
                if (((KeyValuePair<Enum, string>)sourceList[i]).Key.Equals(valueToFind))
                {
                    index = i;
                    break;
                }
            }

            return index;
        }
    }
}
