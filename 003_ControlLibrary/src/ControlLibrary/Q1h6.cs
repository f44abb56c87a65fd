/*
 * Defines the enumerations that the control library's settings share: value profiles and formats,
 * date profiles and clock formats, input data types, user data kinds, decorator kinds and text
 * update modes.
 */
using System.Windows.Forms;

namespace ControlLibrary
{
    public enum ValueProfile
    {
        Amount,
        Length,
        Maximum,
    };

    public enum ValueFormat
    {
        Long,
        Medium
    };

    public enum DateProfile
    {
        MMDDYYYY,
        MMDDDYYYY
    };

    /// <summary>
    /// The values are stored as 16-bit integers and take 0 to 7 in declaration order.
    /// </summary>
    public enum AllowedInputTypes : short
    {
        SHORT, INT, LONG, FLOAT, DECIMAL, DOUBLE, STRING, NUMERIC
    };

    public enum DateFormat
    {
        TWELVE,
        TWENTY_FOUR
    };

    public enum UserDataFormat
    {
        VALUE,
        DATE,
        TIME
    }

    public enum DecoratorType
    {
        TextDecorator,
        NumericalDecorator,
        PriceDecorator
    }

    public enum TextUpdateMode
    {
        AllowOnlyExisting, 
        AllowNew
    }
}
