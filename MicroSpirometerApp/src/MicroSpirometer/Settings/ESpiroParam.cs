/*
 * Numbers the spirometry parameters with explicit, contiguous values from 0 to 44, so a member's
 * value can index a table of 45 entries.
 */
namespace MicroSpirometer.Settings
{
    enum ESpiroParam
    {
        PARAM_FEV1 = 0,
        PARAM_FVC = 1,
        PARAM_PEF = 2,
        PARAM_FEV1_FVC = 3,
        PARAM_FEF50 = 4,
        PARAM_FEF75 = 5,
        PARAM_FEF2575 = 6,
        PARAM_I50 = 7,
        PARAM_R50 = 8,
        PARAM_PIF = 9,
        PARAM_MVV = 10,
        PARAM_VC = 11,
        PARAM_FEF25 = 12,
        PARAM_FIVC = 13,
        PARAM_FEV05 = 14,
        PARAM_FEV75 = 15,
        PARAM_FEV3 = 16,
        PARAM_FEV6 = 17,
        PARAM_FEV75_VC = 18,
        PARAM_FEV1_VC = 19,
        PARAM_FEV3_VC = 20,
        PARAM_FEV3_FVC = 21,
        PARAM_FEV75_FEV6 = 22,
        PARAM_FEV1_FEV6 = 23,
        PARAM_MEF_VC = 24,
        PARAM_MEF_FVC = 25,
        PARAM_FIV1 = 26,
        PARAM_FIR = 27,
        PARAM_FIF25 = 28,
        PARAM_FIF50 = 29,
        PARAM_FIF75 = 30,

        PARAM_MET = 31,
        PARAM_FET = 32,
        PARAM_IC = 33,
        PARAM_ERV = 34,
        PARAM_IRV = 35,
        PARAM_FRC = 36,
        PARAM_RV = 37,
        PARAM_TLC = 38,
        PARAM_RV_TLC = 39,
        PARAM_FRC_TLC = 40,
        PARAM_RINT_E = 41,
        PARAM_RINT_I = 42,

        PARAM_TV = 43,
        PARAM_EV = 44,
        /// <summary>
        /// PARAM_COUNT is not a parameter: its value 45 equals the number of members above it, so a
        /// parameter inserted before it must also raise this value.
        /// </summary>
        PARAM_COUNT = 45 ,
    }
}
