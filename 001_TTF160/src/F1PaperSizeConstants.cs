/*
 * Paper size codes numbered 1 to 41 (0x29) with no gaps, so a value is defined exactly when it
 * lies in that range. The literals mix hex and decimal, but the sequence is unbroken.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B047504B-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1PaperSizeConstants
    {
        F1PaperLetter = 1,
        F1PaperLetterSmall = 2,
        F1PaperTabloid = 3,
        F1PaperLedger = 4,
        F1PaperLegal = 5,
        F1PaperStatement = 6,
        F1PaperExecutive = 7,
        F1PaperA3 = 8,
        F1PaperA4 = 9,
        F1PaperA4Small = 10,
        F1PaperA5 = 11,
        F1PaperB4 = 12,
        F1PaperB5 = 13,
        F1PaperFolio = 14,
        F1PaperQuarto = 15,
        /// <summary>
        /// 0x10 is 16, following F1PaperQuarto at 15. Likewise, F1PaperEnv10 is written as decimal
        /// 20 and sits between 0x13 (19) and 0x15 (21).
        /// </summary>
        F1Paper10x14 = 0x10,
        F1Paper11x17 = 0x11,
        F1PaperNote = 0x12,
        F1PaperEnv9 = 0x13,
        F1PaperEnv10 = 20,
        F1PaperEnv11 = 0x15,
        F1PaperEnv12 = 0x16,
        F1PaperEnv14 = 0x17,
        F1PaperCSheet = 0x18,
        F1PaperDSheet = 0x19,
        F1PaperESheet = 0x1a,
        F1PaperEnvDL = 0x1b,
        F1PaperEnvC5 = 0x1c,
        F1PaperEnvC3 = 0x1d,
        F1PaperEnvC4 = 30,
        F1PaperEnvC6 = 0x1f,
        F1PaperEnvC65 = 0x20,
        F1PaperEnvB4 = 0x21,
        F1PaperEnvB5 = 0x22,
        F1PaperEnvB6 = 0x23,
        F1PaperEnvItaly = 0x24,
        F1PaperEnvMonarch = 0x25,
        F1PaperEnvPersonal = 0x26,
        F1PaperFanfoldUS = 0x27,
        F1PaperFanfoldStdGerman = 40,
        /// <summary>
        /// F1PaperFanfoldLglGerman is the largest value, 0x29 = 41.
        /// </summary>
        F1PaperFanfoldLglGerman = 0x29
    }
}
