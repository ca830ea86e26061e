using System;
using System.Text;

using Teltetia.Resource;

namespace Teltetia.Gui.Controls {
    /// <summary>
    /// A helper class designed to make it easy to bind Winows Form combo box's to an enumeration. An array of the enumeration may be
    /// assigned to the combo box's DataSrouce and the enum value can be read or assigned to a user selection in the combo box through
    /// the <see cref="Value"/> property.
    /// </summary>
    /// <typeparam name="T">The enumeration type</typeparam>
    public class EnumComboBoxItem<T> where T : struct {
        #region Private Fields

        private readonly T _enumValue;

        private string _text;

        #endregion Private Fields



        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumComboBoxItem{T}"/> class.
        /// </summary>
        /// <param name="enumValue">The enum value.</param>
        public EnumComboBoxItem(T enumValue) {
            // The struct constraint also allows types that are not enums, so this is checked at
            // run time, once for each item.
            if (!typeof(T).IsEnum) {
                throw new ApplicationException("[EnumComboBoxItem]: Type T must be an enumeration");
            }

            _enumValue = enumValue;

            // The resource key is "Id" plus the enum member name, for example "IdApple"; a missing
            // entry leaves _text null until ToString sets a placeholder.
            _text = Resources.ResourceManager.GetString("Id" + enumValue.ToString(), Resources.Culture);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumComboBoxItem{T}"/> class.
        /// </summary>
        /// <param name="enumValue">The enum value.</param>
        /// <param name="text">The text.</param>
        public EnumComboBoxItem(T enumValue, string text) {
            if (!typeof(T).IsEnum) {
                throw new ApplicationException("[EnumComboBoxItem]: Type T must be an enumeration");
            }

            _text = text;
            _enumValue = enumValue;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// The enum value.
        /// </summary>
        public T Value {
            get {
                return _enumValue;
            }
        }

        /// <summary>
        /// Returns a string representation of the enum value, with the localized resource from the resource table. The tag used for the resource table entry
        /// is "Id" plus the enumeration entry name.
        /// <example>
        /// If you have an enum type:
        /// <code>
        /// public enum fruit {
        ///    Apple,
        ///    Orange,
        ///    Pear }
        /// </code>
        /// You should add 3 entries to the applications resource table with tags:
        /// <code>
        /// IdApple
        /// IdOrange
        /// IdPear
        /// </code>
        /// with the appropriate localized values for each.
        /// </example>
        /// </summary>
        public string Text {
            get {
                return _text;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Converts an enumeration of type T into an array of EnumComboBoxItems. The array may be assigned
        /// to the <see cref="System.Windows.Forms.ComboBox"/> DataSource in order to bind a the enumeration.
        /// </summary>
        /// <returns>Returns an array as described above.</returns>
        public static EnumComboBoxItem<T>[] GetComboBoxArray() {
            // Enum.GetValues returns the members sorted by their underlying value, not in
            // declaration order, and aliased values appear once for each name.
            T[] v = (T[])Enum.GetValues(typeof(T));
            EnumComboBoxItem<T>[] e = new EnumComboBoxItem<T>[v.Length];

            int l = 0;
            foreach (T s in v) {
                // Every item goes through a resource lookup, so the array reflects the culture in
                // effect when it is built.
                e[l++] = new EnumComboBoxItem<T>(s);
            }

            return e;
        }

        /// <summary>
        /// Returns the text.
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            // A missing resource is shown as a visible placeholder text instead of an empty combo
            // box entry, and that placeholder is kept.
            if (_text == null) {
                _text = "NO VALUE DEFINED [Id" + _enumValue.ToString() + "]";
            }

            return _text;
        }

        #endregion Public Methods
    }
}
