/*
 * Gives each parameter that MicroISettings.DisplayParamFlags can select a named int constant equal
 * to its ESpiroParam number, so code that reads or sets those flags uses one name per parameter
 * instead of casting the enum at each use.
 */
namespace MicroSpirometer.Settings
{
    /// <summary>
    /// Bits of MicroISettings.DisplayParamFlags: each parameter's bit is its ESpiroParam number.
    /// </summary>
    public static class ParamFlags
    {
        public const int CalcFev1 = (int)ESpiroParam.PARAM_FEV1;
        public const int CalcFvc = (int)ESpiroParam.PARAM_FVC;
        public const int CalcFev6 = (int)ESpiroParam.PARAM_FEV6;
        public const int CalcFev1Fvc = (int)ESpiroParam.PARAM_FEV1_FVC;
        public const int CalcFev1Fev6 = (int)ESpiroParam.PARAM_FEV1_FEV6;
        public const int CalcPef = (int)ESpiroParam.PARAM_PEF;
        public const int CalcFef25 = (int)ESpiroParam.PARAM_FEF25;
        public const int CalcFef75 = (int)ESpiroParam.PARAM_FEF75;
        public const int CalcFef2575 = (int)ESpiroParam.PARAM_FEF2575;
        public const int CalcExapVol = (int)ESpiroParam.PARAM_EV;
    }
}
