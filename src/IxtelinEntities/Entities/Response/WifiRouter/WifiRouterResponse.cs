namespace IxtelinEntities.Entities.Response.WifiRouter
{
    /// <summary>
    /// A registered office Wi-Fi router; also the row stored for it.
    /// </summary>
    public class WifiRouterResponse
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string MACID { get; set; }
    }
}
