/*
 * Number format categories. F1NoType is -1, below F1GeneralType at 0, and the rest run 1 to 8 in
 * order.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B0475037-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1FormatTypeConstants
    {
        F1NoType = -1,
        F1GeneralType = 0,
        F1NumberType = 1,
        F1CurrencyType = 2,
        F1DateType = 3,
        F1DateTimeType = 4,
        F1PercentType = 5,
        F1FractionType = 6,
        F1ScientificType = 7,
        F1StringType = 8
    }
}
