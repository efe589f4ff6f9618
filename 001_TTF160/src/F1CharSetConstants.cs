/*
 * Names character-set codes that are passed to the component as int values. The values are not
 * consecutive, so they must be passed exactly as declared rather than computed.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B047503B-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1CharSetConstants
    {
        F1AnsiCharSet = 0,
        F1SymbolCharSet = 2,
        F1ShiftJisCharSet = 0x80,
        /// <summary>
        /// F1HangeulCharSet and F1HangulCharSet share 0x81, so converting 0x81 back to a name can
        /// yield either one.
        /// </summary>
        F1HangeulCharSet = 0x81,
        F1HangulCharSet = 0x81,
        F1GB2312CharSet = 0x86,
        F1ChineseBig5CharSet = 0x88,
        F1OemCharSet = 0xff,
        F1JohabCharSet = 130,
        F1HebrewCharSet = 0xb1,
        F1ArabicCharSet = 0xb2,
        F1GreekCharSet = 0xa1,
        F1TurkishCharSet = 0xa2,
        F1VietnameseCharSet = 0xa3,
        F1ThaiCharSet = 0xde,
        F1EastEuropeCharSet = 0xee,
        F1RussianCharSet = 0xcc,
        F1MacCharSet = 0x4d,
        F1BalticCharSet = 0xba
    }
}
