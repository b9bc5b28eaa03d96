namespace IxtelinServices.Common.Utils
{
    /// <summary>
    /// Keys of the appSettings in Web.config.
    /// </summary>
    public enum enumWebConfigAppSettings
    {
        TokenExpiryMins
    }
}
