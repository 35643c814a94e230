/*
 * Bridges an enum preference to the integer converter. One constructor reads the enum as an int,
 * and the other converts stored ints back to the enum for a setter.
 */
using System;
using WelmeBex.Mobile.Applications.Components;

namespace WelmeBex.Mobile.Applications
{
    /// <summary>
    /// Converter for enumerated values
    /// </summary>
    internal class EnumPreferenceConverter<T> : Int32PreferenceConverter where T : struct, IConvertible
    {
        public EnumPreferenceConverter(Func<T> getter)
        {
            // The getter runs here to set the default and runs again at each later read.
            NsDefaultValue = (int)(object)getter();

            GetIntFunc = () =>
                {
                    return (int)(object)getter();
                };
        }

        public EnumPreferenceConverter(Action<T> enumSetter)
        {
            this.AddActionItem(i => enumSetter((T)Enum.ToObject(typeof(T), i)));
        }
    }
}
