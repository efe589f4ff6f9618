/*
 * Lists seven add-in error codes numbered consecutively from 20201 to 20207; they cross COM as
 * ints, so they must not be renumbered.
 */
#pragma warning disable 1591

namespace TTF160
{
    using System.Runtime.InteropServices;
    
    [Guid("B0475051-7740-11D1-BDC3-0020AF9F8E6E")]
    public enum F1AddInErrorConstants
    {
        F1AddInNullError = 20201, 
        F1AddInDivZeroError = 20202, 
        F1AddInValueError = 20203, 
        F1AddInRefError = 20204, 
        F1AddInNameError = 20205, 
        F1AddInNumError = 20206, 
        F1AddInNaError = 20207, 
    }
}
