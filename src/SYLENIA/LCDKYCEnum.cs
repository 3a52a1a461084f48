namespace SYLENIA
{
    /// <summary>
    /// What the LCD shows: one member per choice of the screen-setup page.
    /// </summary>
    public enum LCDKYCEnum
    {
        None,
        CPUTempC,
        CPUTempF,
        CPULoad,
        CPUPower,
        CPUClock,
        CPUVlotage,
        GPUTempC,
        GPUTempF,
        GPULoad,
        GPUPower,
        GPUClock,
        DRIVETempC,
        DRIVETempF,
        DRIVELoad
    }
}
