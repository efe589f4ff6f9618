/*
 * Lists seven data type codes from 0 to 6; F1CDataChar is 0, so it is also this enum's default
 * value.
 */
#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    [Guid("B0475016-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1CDataTypesConstants
    {
        F1CDataChar = 0, 
        F1CDataDouble = 1, 
        F1CDataDate = 2, 
        F1CDataTime = 3, 
        F1CDataTimeStamp = 4, 
        F1CDataBool = 5, 
        F1CDataLong = 6, 
    }
}
