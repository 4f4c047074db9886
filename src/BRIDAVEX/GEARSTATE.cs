namespace BRIDAVEX
{
    /// <summary>
    /// The gear VehicleMobileInput drives in.
    /// </summary>
    public enum GEARSTATE
    {
        FORWARD,
        REVERSE
    }
}
