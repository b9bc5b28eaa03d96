/*
 * Router fields sent in; on update, Id picks the stored router.
 */
namespace IxtelinEntities.Entities.Request.WifiRouter
{
    public class WifiRouterRequest
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string MACID { get; set; }
    }
}
