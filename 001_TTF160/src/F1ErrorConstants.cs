/*
 * Maps the component's error codes to names. Zero means no error, and every other code lies in a
 * block that starts at 0x4e21 (20001) and generally rises by one per member. A returned code can
 * therefore be cast to this enum and read back by name with ToString.
 */
using System;
using System.Runtime.InteropServices;

namespace TTF160
{
    [Guid("B047501E-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1ErrorConstants
    {
        /// <summary>
        /// F1ErrorNone is 0, the only value outside the 0x4e21 block, so a zero result can be
        /// tested directly against it.
        /// </summary>
        F1ErrorNone = 0,
        /// <summary>
        /// F1ErrorGeneral is 0x4e21 = 20001. For example, F1ErrorNotFound, five members later, is
        /// 0x4e26 = 20006.
        /// </summary>
        F1ErrorGeneral = 0x4e21,
        F1ErrorBadArgument = 0x4e22,
        F1ErrorNoMemory = 0x4e23,
        F1ErrorBadFormula = 0x4e24,
        F1ErrorBufTooShort = 0x4e25,
        F1ErrorNotFound = 0x4e26,
        F1ErrorBadRC = 0x4e27,
        F1ErrorBadHSS = 0x4e28,
        F1ErrorTooManyHSS = 0x4e29,
        F1ErrorNoTable = 0x4e2a,
        F1ErrorUnableToOpenFile = 0x4e2b,
        F1ErrorInvalidFile = 0x4e2c,
        F1ErrorInsertShiftOffTable = 0x4e2d,
        F1ErrorOnlyOneRange = 0x4e2e,
        F1ErrorNothingToPaste = 0x4e2f,
        F1ErrorBadNumberFormat = 0x4e30,
        F1ErrorTooManyFonts = 0x4e31,
        F1ErrorTooManySelectedRanges = 0x4e32,
        F1ErrorUnableToWriteFile = 0x4e33,
        F1ErrorNoTransaction = 0x4e34,
        F1ErrorNothingToPrint = 0x4e35,
        F1ErrorPrintMarginsDontFit = 0x4e36,
        F1ErrorCancel = 0x4e37,
        F1ErrorUnableToInitializePrinter = 0x4e38,
        F1ErrorStringTooLong = 0x4e39,
        F1ErrorFormulaTooLong = 0x4e3a,
        F1ErrorUnableToOpenClipboard = 0x4e3b,
        F1ErrorPasteWouldOverflowSheet = 0x4e3c,
        F1ErrorLockedCellsCannotBeModified = 0x4e3d,
        F1ErrorLockedDocCannotBeModified = 0x4e3e,
        F1ErrorInvalidName = 0x4e3f,
        F1ErrorCannotDeleteNameInUse = 0x4e40,
        F1ErrorUnableToFindName = 0x4e41,
        F1ErrorNoWindow = 0x4e42,
        F1ErrorSelection = 0x4e43,
        F1ErrorTooManyObjects = 0x4e44,
        F1ErrorInvalidObjectType = 0x4e45,
        F1ErrorObjectNotFound = 0x4e46,
        F1ErrorInvalidRequest = 0x4e47,
        F1ErrorBadValidationRule = 0x4e48,
        F1ErrorBadInputMask = 0x4e49,
        F1ErrorValidationFailed = 0x4e4a,
        F1ErrorNoODBCConnection = 0x4e4b,
        F1ErrorUnableToLoadODBC = 0x4e4c,
        F1ErrorUnsupportedFeature = 0x4e4d,
        F1ErrorBadArray = 0x4e4e,
        /// <summary>
        /// The next three members drop the F1Error prefix but keep the same numbering, 0x4e4f to
        /// 0x4e51, and F1NotAvailableInSafeMode follows at 0x4e52.
        /// </summary>
        F1InvalidODBCParameterBinding = 0x4e4f,
        F1InvalidStatementHandle = 0x4e50,
        F1BadPrepareStatement = 0x4e51,
        F1NotAvailableInSafeMode = 0x4e52,
        F1ErrorMergedCellsCannotOverlap = 0x4e53,
        F1ErrorCannotMergeHeaders = 0x4e54,
        F1ErrorPartialMergedCell = 0x4e55,
        F1ErrorPossibleDataLoss = 0x4e56,
        F1ErrorCannotReplaceInValues = 0x4e57,
        F1ErrorNothingToReplace = 0x4e58,
        /// <summary>
        /// The numbering jumps from 0x4e58 to 0x4e5b, so 0x4e59 and 0x4e5a have no name here and
        /// ToString on them returns the bare number.
        /// </summary>
        F1ErrorUnsupportedFile = 0x4e5b,
        F1ErrorPasteDifferentShape = 0x4e5c,
        F1ErrorIllegalMergedCellOperation = 0x4e5d
    }
}
